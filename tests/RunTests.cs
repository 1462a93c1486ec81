using UnityEngine;
using Xunit;

public class RunTests
{
    static bool Playing(string clip)
    {
        return PlayerScript.instance.playerFBX.GetComponent<Animation>().IsPlaying(clip);
    }

    // E6
    [Fact]
    public void SwipesChangeLaneJumpAndRoll()
    {
        Session.ToGamePlay();
        float z = Session.Player.z;
        Session.Run("wait 0.5");
        Assert.True(Session.Player.z > z + 5);

        string output = Session.Run("swipe left");
        Assert.True(Playing("StepLeft"));
        Assert.Contains("(sound) JumpSound", output);
        Session.Run("wait 0.3", "swipe left", "wait 0.3");
        Assert.Equal(-3f, Session.Player.x);

        Session.Run("swipe up", "wait 0.2");
        Assert.True(Playing("Jump"));
        Assert.True(Session.Player.y > 2);
        Session.Run("wait 0.6");
        Assert.Equal(0f, Session.Player.y);
        Assert.True(Playing("Run"));

        Session.Run("swipe down");
        Assert.True(Playing("Roll"));
    }

    // E11
    [Fact]
    public void PauseFreezesTimeAndCancelCountsDownBeforePlayGoesOn()
    {
        Session.ToGamePlay();
        Session.Run("click MissionPanel PauseBtnClicked");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Task").Length);
        float z = Session.Player.z;
        Session.Run("wait 1");
        Assert.Equal(z, Session.Player.z);

        Session.Run("click MissionPanel CancelButtonClicked");
        Assert.Equal("3", GamePlayGUI.instance.resumeCounter.text);
        Session.Run("wait 1.05");
        Assert.Equal("2", GamePlayGUI.instance.resumeCounter.text);
        Session.Run("wait 1.05");
        Assert.Equal("1", GamePlayGUI.instance.resumeCounter.text);
        Assert.Equal(z, Session.Player.z);
        Session.Run("wait 1.1");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.True(Session.Player.z > z);

        Session.Run("click MissionPanel PauseBtnClicked", "wait 0.3", "click MissionPanel MainMenu");
        Assert.Equal("Main Menu", Session.Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    // E16
    [Fact]
    public void TrackCurveIsHandedToTheShader()
    {
        Session.ToGamePlay();
        Assert.Equal(GameManager.instance.platformCurveAmount, GameObject.Find("Track").GetComponent<Renderer>().sharedMaterial.GetVector("_QOffset"));
    }
}
