using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashFadesInFillsTheBarAndFadesIntoTheMainMenu()
    {
        Session.FirstStart();
        Session.Run("wait 0.5");
        // Half a second in, the fade is partway, with alpha between 0.3 and 0.7.
        Assert.InRange(GameObject.Find("Fader").GetComponent<Image>().color.a, 0.3f, 0.7f);
        Session.Run("wait 2.6");
        // At 3.1 s the splash still shows with its loading bar full. By 4.3 s the main menu has
        // loaded.
        Assert.Equal("Splash", Session.Scene);
        Assert.Equal(1f, GameObject.Find("LoadingBar").GetComponent<Image>().fillAmount);
        Session.Run("wait 1.2");
        Assert.Equal("Main Menu", Session.Scene);
    }

    [Fact]
    public void MainMenuGrantsOneKeyOnTheFirstStartOnly()
    {
        Session.FirstStart();
        // 4.5 s gets past the splash into the main menu, as the other tests here also wait.
        string output = Session.Run("wait 4.5");
        Assert.Equal(1, PlayerPrefs.GetInt("KeysCount"));
        Assert.Contains("ConsoliAds: an interstitial", output);
        Assert.Equal(4, MainMenuScreen.instance.awardPanelContentObjMain.childCount);

        // A second start must not grant another key, so KeysCount stays at 1.
        Program.Start();
        Session.Run("wait 4.5");
        Assert.Equal(1, PlayerPrefs.GetInt("KeysCount"));
    }

    // An award is ticked once the best score reaches it.
    [Fact]
    public void AwardsAreTickedUpToTheBestScore()
    {
        Session.FirstStart();
        PlayerPrefs.SetInt("Best Score", 1200);
        Session.Run("wait 4.5");
        Transform rows = MainMenuScreen.instance.awardPanelContentObjMain;
        // Child 1 of each row holds its Toggle. A best score of 1200 reaches the award of row 1
        // but not that of row 2.
        Assert.True(rows.GetChild(1).GetChild(1).GetComponent<Toggle>().isOn);
        Assert.False(rows.GetChild(2).GetChild(1).GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void CharacterViewerSelectsAndKeepsACharacter()
    {
        Session.FirstStart();
        Session.Run("wait 4.5", "click CharacterSelection Me", "wait 0.3", "click CharacterSelection ShowCharacter 2");
        Assert.True(Session.Active("MePanel"));
        Assert.True(Session.Active("Character2"));
        Assert.True(Session.Active("SelectBtn"));
        Assert.False(Session.Active("SelectedBtn"));

        Session.Run("wait 0.3", "click CharacterSelection SelectCharacter", "wait 0.3", "click MePanel AwardsBtn");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCharacter"));
        Assert.True(Session.Active("AwardsPanel"));
        Assert.False(Session.Active("CharactersPanel"));
        Session.Run("wait 0.3", "click MePanel CharactersBtn", "wait 0.3", "click CharacterSelection Back");
        Assert.False(Session.Active("MePanel"));

        // After the restart, the saved SelectedCharacter of 2 decides which main menu character
        // shows.
        Program.Start();
        Session.Run("wait 4.5");
        Assert.True(CharacterSelection.instance.MainMenuCharacters[2].activeSelf);
        Assert.False(CharacterSelection.instance.MainMenuCharacters[0].activeSelf);
    }

    [Fact]
    public void MissionsPanelListsTheCurrentTasksUntilCancel()
    {
        Session.FirstStart();
        Session.Run("wait 4.5", "click MissionPanel MissionButtonClicked");
        GameObject[] rows = GameObject.FindGameObjectsWithTag("Task");
        Assert.Equal(3, rows.Length);
        Assert.Equal("Jump 2 times", rows[0].transform.GetChild(0).GetComponent<Text>().text);
        // The menu characters stay hidden while the missions panel is open.
        Assert.False(Session.Active("Characters"));

        Session.Run("click MissionPanel CancelButtonClicked", "wait 0.1");
        Assert.False(Session.Active("MissionsPanel"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Task"));
        Assert.True(Session.Active("Characters"));
    }

    [Fact]
    public void PlayLoadsGamePlay()
    {
        Session.ToGamePlay();
        Session.Run("wait 0.1");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
    }

    [Fact]
    public void EscapeAndTheSplashQuitEndTheProgram()
    {
        Session.FirstStart();
        Session.Run("key Escape");
        Assert.True(Host.QuitCalled);

        Program.Start();
        Session.Run("click Splash Quit");
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void PersistentObjectOutlivesSceneLoadsAndEditorOnlyGoes()
    {
        Session.FirstStart();
        GameObject persistent = GameObject.Find("Persistent");
        Session.Run("wait 0.1");
        // By 0.1 s into the first start, the EditorOnly object is inactive.
        Assert.False(Session.Active("EditorOnly"));
        Session.Run("wait 4.5", "click MainMenuScreen PlayButtonClicked", "wait 0.1");
        Assert.Equal("Game Play", Session.Scene);
        // For live objects == compares references, so this is the very same object as before the
        // load.
        Assert.True(persistent == GameObject.Find("Persistent"));
        Assert.True(TaskCompletionChecker.instance == persistent.GetComponent<TaskCompletionChecker>());

        // A second TaskCompletionChecker must leave instance on the first one.
        new GameObject("Second").AddComponent<TaskCompletionChecker>();
        Assert.True(TaskCompletionChecker.instance == persistent.GetComponent<TaskCompletionChecker>());
    }
}
