/*
 * Plays whole runs through Session's commands and checks what follows: swipes, pausing, track
 * building, coins and score, missions, game over with Save Me, saved best score and the track
 * curve. Each test begins from Session.ToGamePlay, which wipes saved values and seeds Random with
 * 1, so every test starts from the same saved state and random numbers.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
    /// <summary>
    /// True while the named clip plays on the Animation of the player's model.
    /// </summary>
    static bool Playing(string clip)
    {
        return PlayerScript.instance.playerFBX.GetComponent<Animation>().IsPlaying(clip);
    }

    [Fact]
    public void SwipesChangeLaneJumpAndRoll()
    {
        Session.ToGamePlay(Session.FirstBlock);
        float z = Session.Player.z;
        Session.Run("wait 0.5");
        Assert.True(Session.Player.z > z + 5);

        // Run hands back everything printed during the command, so the sound played for the step
        // shows up in its output.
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

    [Fact]
    public void PauseFreezesTimeAndCancelCountsDownBeforePlayGoesOn()
    {
        Session.ToGamePlay();
        Session.Run("click MissionPanel PauseBtnClicked");
        // PauseBtnClicked sets the time scale to 0, so a wait of 1 leaves the player's z
        // unchanged. The pause also shows the three Task entries.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Task").Length);
        float z = Session.Player.z;
        Session.Run("wait 1");
        Assert.Equal(z, Session.Player.z);

        Session.Run("click MissionPanel CancelButtonClicked");
        Assert.Equal("3", GamePlayGUI.instance.resumeCounter.text);
        // The counter steps from 3 to 2 to 1 about once a second. Waits of 1.05 rather than 1 land
        // just past each step, and play goes on only after the third, about 3.2 s after Cancel.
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

    [Fact]
    public void BlocksKeepComingAheadOfThePlayer()
    {
        Session.ToGamePlay();
        Session.Run("wait 3");
        Transform track = GameObject.Find("All Blocks").transform;
        // Children of All Blocks are in track order. The default track opens with FirstBlock, the
        // next block starts at z = 60, and blocks are still being added more than 100 ahead after
        // 3 s.
        Assert.Equal("FirstBlock(Clone)", track.GetChild(0).gameObject.name);
        Assert.Equal(60f, track.GetChild(1).position.z);
        Assert.True(track.GetChild(track.childCount - 1).position.z > Session.Player.z + 100);

        // Given blocks replace even the opening one and repeat in turn: Block1 then FirstBlock
        // gives Block1, FirstBlock, Block1.
        Session.ToGamePlay(Session.ObstacleBlock, Session.FirstBlock);
        Session.Run("wait 0.1");
        track = GameObject.Find("All Blocks").transform;
        Assert.Equal("Block1(Clone)", track.GetChild(0).gameObject.name);
        Assert.Equal("FirstBlock(Clone)", track.GetChild(1).gameObject.name);
        Assert.Equal("Block1(Clone)", track.GetChild(2).gameObject.name);
    }

    [Fact]
    public void CoinsFillTheBarAndTheScoreGrowsWithDistanceAndMultiplier()
    {
        Session.ToGamePlay(Session.FirstBlock);
        // Both are set after Game Play loads but before its first frame, so this run uses a
        // multiplier of 2 and a bar that fills at 5 coins.
        PlayerPrefs.SetInt("CurrentScoreMultiplier", 2);
        GamePlayGUI.instance.coinsForFullBar = 5;
        int coins = Game.totalCoin;
        Session.Run("wait 2");
        Assert.Equal(coins + 5, Game.totalCoin);
        Assert.Equal(1f, GamePlayGUI.instance.coinFillBar.fillAmount);
        Assert.True(GamePlayGUI.instance.imageBlink);
        // The score text must be twice the distance from z = 0, give or take 1: at z = 50 it
        // should read 99 to 101.
        Assert.InRange(int.Parse(GamePlayGUI.instance.scoreText.text), 2 * Session.Player.z - 1, 2 * Session.Player.z + 1);
    }

    [Fact]
    public void MissionsCountTasksAndRaiseTheMultiplier()
    {
        Session.ToGamePlay(Session.FirstBlock);
        // Two jumps finish one task. A roll and a move right then complete the first mission,
        // raising the saved and shown multiplier to 2 and switching on coin tasks.
        Session.Run("wait 0.3", "swipe up", "wait 0.8", "swipe up", "wait 0.8");
        Assert.Equal("Task Completed", GamePlayGUI.instance.missionStatusText.text);
        Session.Run("swipe down", "wait 0.5", "swipe right", "wait 0.3");
        Assert.Equal("Mission Completed", GamePlayGUI.instance.missionStatusText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentScoreMultiplier"));
        Assert.Equal(2, GamePlayGUI.instance.currentScoreMultiplier);
        Assert.True(MissionPanel.instance.isCoinsIncluded);

        int coins = Game.totalCoin;
        // After the step back to the middle lane, where FirstBlock has its coins, task 1 of
        // mission 1 is done. The coins gained are saved under task 0's key.
        Session.Run("swipe left", "wait 0.4");
        Assert.True(Mission.instance.MissionsCount[1].TasksCount[1].taskCompleted);
        Assert.Equal(Game.totalCoin - coins, PlayerPrefs.GetInt("CoinsCollectedMission1Task0"));

        // From one coin, the coin doubler counts 3, 5 ... 11, past the target of 10.
        Assert.Equal(1, PlayerPrefs.GetInt("CoinsCollectedMission1Task0"));
        PlayerPowerManager.instance.EnableCoinDoubler();
        Session.Run("wait 3");
        Assert.True(Mission.instance.MissionsCount[1].TasksCount[0].taskCompleted);
        Assert.Equal(11, PlayerPrefs.GetInt("CoinsCollectedMission1Task0"));
    }

    // Tasks finished in an earlier run count towards the mission.
    [Fact]
    public void MissionFinishedOverTwoRunsCompletes()
    {
        Session.ToGamePlay(Session.FirstBlock);
        // The first run does only the move right. That also steers into FirstBlock's right-lane
        // obstacle, so the run ends within the 3 s wait.
        Session.Run("wait 0.3", "swipe right", "wait 3", "click GameOverPopup RestartButtonClicked");
        Session.Run("wait 0.3", "swipe up", "wait 0.8", "swipe up", "wait 0.8", "swipe down", "wait 0.5");
        Assert.Equal("Mission Completed", GamePlayGUI.instance.missionStatusText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentScoreMultiplier"));
    }

    [Fact]
    public void ObstacleEndsTheRunAndSaveMeRevivesOnlyWithAKey()
    {
        Session.ToGamePlay(Session.ObstacleBlock);
        Session.Run("wait 3");
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
        Assert.Equal(GamePlayGUI.instance.scoreText.text, GameObject.Find("GameOverPopup").GetComponent<GameOverPopupScript>().scoreText.text);

        // The first Save Me revives a blinking player. No key is left afterwards, so Save Me at
        // the next game over leaves the popup up and the run over.
        Session.Run("click GameOverPopup SaveMeButtonClicked", "wait 0.5");
        Assert.False(Session.Active("GameOverPopup"));
        Assert.True(PlayerScript.instance.isBlinking);
        Assert.Equal(0, PlayerPrefs.GetInt("KeysCount"));
        Session.Run("wait 3", "click GameOverPopup SaveMeButtonClicked");
        Assert.True(Session.Active("GameOverPopup"));
        Assert.Equal(Game.GameState.GameOver, Game.gameState);

        Session.Run("click GameOverPopup RestartButtonClicked");
        BlockManager.instance.testBlocks = new[] { BlockManager.instance.blockPrefabs[0] };
        Session.Run("wait 0.1");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.True(Session.Player.z < 5);
        Session.Run("wait 3", "click GameOverPopup mainmenubuttonclicked");
        Assert.Equal("Main Menu", Session.Scene);
    }

    [Fact]
    public void BestScoreIsKeptFromRunToRunAndStartToStart()
    {
        Session.ToGamePlay(Session.ObstacleBlock);
        Session.Run("wait 0.1");
        Game.boostPowerCount = 2;
        Game.MegnetPowerCount = 3;
        Session.Run("wait 3");
        int best = GamePlayGUI.instance.score;
        Assert.True(best > 0);
        Assert.Equal(best, PlayerPrefs.GetInt("Best Score"));

        // The statics are zeroed and the program is started again without Game.Reset, unlike
        // Session.FirstStart, so PlayerPrefs survive. Reaching Game Play must restore the best
        // score and both power counts from them.
        Game.bestScore = Game.boostPowerCount = Game.MegnetPowerCount = 0;
        Program.Start();
        Session.Run("wait 4.5", "click MainMenuScreen PlayButtonClicked", "wait 0.1");
        Assert.Equal(best, Game.bestScore);
        Assert.Equal(2, Game.boostPowerCount);
        Assert.Equal(3, Game.MegnetPowerCount);
    }

    [Fact]
    public void PauseScreenComesInResumesRestartsAndLeaves()
    {
        Session.ToGamePlay(Session.FirstBlock);
        Session.Run("wait 0.5", "touch PauseButton", "wait 1.2");
        Assert.Equal(Game.GameState.Pause, Game.gameState);
        // Session.Active uses GameObject.Find, which sees only active objects, so here the player
        // object is switched off while paused.
        Assert.False(Session.Active("Player"));
        Assert.Equal(new Vector3(-20, 20, 2), GameObject.Find("PauseScreen(Clone)").transform.position);
        float z = Session.Player.z;
        Session.Run("wait 0.5");
        Assert.Equal(z, Session.Player.z);

        // After Resume the state is Playing at once. The player reappears only between 0.3 s and
        // 0.7 s, and the pause screen is gone by 1.2 s.
        Session.Run("touch Resume", "wait 0.3");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.False(Session.Active("Player"));
        Session.Run("wait 0.4");
        Assert.True(Session.Active("Player"));
        Assert.True(Session.Active("GamePlayGUI"));
        Session.Run("wait 0.5");
        Assert.False(Session.Active("PauseScreen(Clone)"));
        Assert.True(Session.Player.z > z);

        Session.Run("touch PauseButton", "wait 1", "touch Restart", "wait 0.3");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.True(Session.Player.z < 5);
        Session.Run("touch PauseButton", "wait 1", "touch MainMenu", "wait 1.3");
        Assert.Equal("Main Menu", Session.Scene);
    }

    [Fact]
    public void TrackCurveIsHandedToTheShader()
    {
        Session.ToGamePlay();
        Session.Run("wait 0.1");
        Assert.Equal(GameManager.instance.platformCurveAmount, GameObject.Find("Track").GetComponent<Renderer>().sharedMaterial.GetVector("_QOffset"));
    }
}
