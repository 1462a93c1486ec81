/*
 * Exercises each power by driving Session's console commands. Each test starts a fresh Game Play
 * on a chosen repeating block, then switches a power on, either through the PlayerPowerManager
 * singleton or by running into a pickup. It then checks coins, score, position, game state and the
 * power flags.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerTests
{
    /// <summary>
    /// Reads PlayerPowerManager.instance on every access, so nothing from an earlier test's start
    /// is held here.
    /// </summary>
    static PlayerPowerManager Powers { get { return PlayerPowerManager.instance; } }

    static GameObject[] Pickups()
    {
        // Tags with no objects add nothing, so Assert.Single on the result demands exactly one
        // pickup across all five tags.
        return new[] { "Magnet", "Jetpack", "Shield", "CoinDoubler", "ScoreDoubler" }.SelectMany(GameObject.FindGameObjectsWithTag).ToArray();
    }

    // One pickup at a time; running into it gives its power until powerDuration has passed.
    [Fact]
    public void PickupGivesItsPowerForPowerDuration()
    {
        Session.ToGamePlay(Session.FirstBlock);
        Session.Run("wait 2.7");
        GameObject pickup = Assert.Single(Pickups());
        // An x of 0 is the middle lane the player starts in. The test expects one swipe toward the
        // pickup's side to reach it, and the swipe back to return to the middle before the power
        // runs out.
        float lane = pickup.transform.position.x;
        if (lane != 0)
            Session.Run(lane < 0 ? "swipe left" : "swipe right");
        Session.Run("wait 1.2");
        Assert.Empty(Pickups());
        Assert.True(Powers.inPowerUpMode);
        if (lane != 0)
            Session.Run(lane < 0 ? "swipe right" : "swipe left");
        Session.Run("wait " + GameManager.instance.powerDuration);
        Assert.False(Powers.inPowerUpMode);
    }

    [Fact]
    public void MagnetPullsCoinsFromAnotherLane()
    {
        Session.ToGamePlay(Session.ObstacleBlock);
        Session.Run("wait 0.1");
        Powers.EnableMagnet();
        int coins = Game.totalCoin;
        Session.Run("wait 1.8");
        // Block1 keeps its coins in the left lane while the player stays in the middle, so the
        // five coins gained must be pulled across by the magnet.
        Assert.Equal(coins + 5, Game.totalCoin);
    }

    [Fact]
    public void JetpackFliesOverObstaclesWithALineOfSkyCoins()
    {
        Session.ToGamePlay(Session.ObstacleBlock);
        Session.Run("wait 0.1");
        Powers.EnableJetPack();
        Session.Run("wait 1.5");
        Assert.Equal(GameManager.instance.jetPackHeight, Session.Player.y);
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Coin"), c => c.transform.position.y == GameManager.instance.jetPackHeight);
        Session.Run("wait " + GameManager.instance.powerDuration);
        Assert.False(Powers.isJetpackEnabled);
        Assert.Equal(0f, Session.Player.y);
    }

    [Fact]
    public void ShieldTakesOneHit()
    {
        Session.ToGamePlay(Session.ObstacleBlock);
        Session.Run("wait 0.1");
        Powers.EnableShield();
        // Within 2.5 s the player reaches Block1's middle-lane obstacle; the shield absorbs it and
        // goes inactive. The next repeat of the block then ends the run.
        Session.Run("wait 2.5");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.False(PlayerScript.instance.Shield.activeSelf);
        Session.Run("wait 3");
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
    }

    [Fact]
    public void BlinkingPlayerCannotDie()
    {
        Session.ToGamePlay(Session.ObstacleBlock);
        Session.Run("wait 1.1");
        PlayerScript.instance.BlinkPlayer();
        Session.Run("wait 1.3");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
    }

    [Fact]
    public void CoinDoublerCountsEachCoinTwice()
    {
        Session.ToGamePlay(Session.FirstBlock);
        Session.Run("wait 0.1");
        Powers.EnableCoinDoubler();
        int coins = Game.totalCoin;
        Session.Run("wait 1.8");
        // Five coins are counted twice, so both the total and the fill bar go up by 10.
        Assert.Equal(coins + 10, Game.totalCoin);
        Assert.Equal(10, GamePlayGUI.instance.currentFillBarCount);
    }

    [Fact]
    public void ScoreDoublerDoublesTheScore()
    {
        Session.ToGamePlay(Session.FirstBlock);
        Session.Run("wait 0.1");
        Powers.Enable2xMultiplier();
        int score = GamePlayGUI.instance.score;
        float z = Session.Player.z;
        Session.Run("wait 1");
        // Expects the score to grow by twice the distance run along z, give or take 1 for
        // rounding: 20 units run should add 39 to 41.
        Assert.InRange(GamePlayGUI.instance.score - score, 2 * (Session.Player.z - z) - 1, 2 * (Session.Player.z - z) + 1);
    }

    [Fact]
    public void DoubleTapGivesARandomPowerOnlyWithAFullBar()
    {
        Session.ToGamePlay(Session.ObstacleBlock);
        Session.Run("wait 0.1");
        GamePlayGUI.instance.coinFillBar.fillAmount = 0.5f;
        // With the bar at half, two taps give no power. With it full, the power starts at the
        // second tap and the bar empties.
        Session.Run("tap", "tap", "wait 0.3");
        Assert.False(Powers.inPowerUpMode);

        GamePlayGUI.instance.coinFillBar.fillAmount = 1;
        Session.Run("tap", "tap");
        Assert.True(Powers.inPowerUpMode);
        Assert.Equal(0f, GamePlayGUI.instance.coinFillBar.fillAmount);
    }
}
