using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Runs the program's own commands, as typed at its start, and hands back what they printed.
static class Session
{
    // A first start: nothing saved, the program at the splash, the same random numbers each time.
    public static void FirstStart()
    {
        Game.Reset();
        UnityEngine.Random.InitState(1);
        Program.Start();
    }

    public static string Run(params string[] lines)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in lines)
                Program.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.DoesNotContain("Exception", output.ToString());
        return output.ToString();
    }

    // Game Play loaded and awake, before its first frame; with blocks given, the track is made of
    // them in turn.
    public static void ToGamePlay(params string[] blocks)
    {
        FirstStart();
        Run("wait 4.5", "click MainMenuScreen PlayButtonClicked");
        Assert.Equal("Game Play", Scene);
        BlockManager track = BlockManager.instance;
        if (blocks.Length > 0)
            track.testBlocks = Array.ConvertAll(blocks, name => name == FirstBlock ? track.firstBlock : Array.Find(track.blockPrefabs, b => b.name == name));
    }

    // Coins in the middle lane, an obstacle in the right lane 50 into the block.
    public const string FirstBlock = "FirstBlock";
    // Coins in the left lane, an obstacle in the middle lane 45 into the block.
    public const string ObstacleBlock = "Block1";

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static Vector3 Player { get { return PlayerScript.instance.transform.position; } }

    public static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }
}
