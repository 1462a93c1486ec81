using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Runs the program's own commands, as typed at its start, and hands back what they printed.
static class Session
{
    // A first start: nothing saved, the program at the splash.
    public static void FirstStart()
    {
        Game.Reset();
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

    public static void ToGamePlay()
    {
        FirstStart();
        Run("wait 4.5", "click MainMenuScreen PlayButtonClicked", "wait 0.2");
        Assert.Equal("Game Play", Scene);
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static Vector3 Player { get { return PlayerScript.instance.transform.position; } }

    public static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }
}
