/*
 * Checks that Game.Reset wipes saved keys and the static best score, and that
 * SmoothRandom.GetVector3 moves under 0.1 per frame yet spans over 0.1 on x and y. The assembly
 * attribute runs test classes one at a time, since they share statics, PlayerPrefs and
 * Time.timeScale.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SavedValuesTests
{
    [Fact]
    public void ResetClearsEverySavedValue()
    {
        PlayerPrefs.SetInt("KeysCount", 3);
        Game.bestScore = 120;
        Game.SaveGameSettings();

        Game.Reset();

        Assert.Equal(0, PlayerPrefs.GetInt("KeysCount"));
        Assert.Equal(0, Game.bestScore);
        // The default of -1 tells a deleted key apart from a stored 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Best Score", -1));
    }
}

public class SmoothRandomTests
{
    // The values vary over time, in small steps from one frame to the next.
    [Fact]
    public void ValuesVarySmoothlyOverTime()
    {
        Time.timeScale = 1;
        var values = new List<Vector3>();
        for (int frame = 0; frame < 300; frame++)
        {
            Host.Frame();
            values.Add(SmoothRandom.GetVector3(10f));
        }
        for (int i = 1; i < values.Count; i++)
            Assert.True(Vector3.Distance(values[i], values[i - 1]) < 0.1f);
        Assert.True(values.Max(v => v.x) - values.Min(v => v.x) > 0.1f);
        Assert.True(values.Max(v => v.y) - values.Min(v => v.y) > 0.1f);
    }
}
