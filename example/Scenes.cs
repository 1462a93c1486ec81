// The three scenes, built from blank placeholders and wired as the editor would wire them. Prefabs
// wait under an inactive "Prefabs" object: a copy of one is active and awake.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The x of the three lanes; Block's lane arguments index this array, from 0 to 2.
    /// </summary>
    static readonly float[] Lanes = { -3f, 0f, 3f };

    /// <summary>
    /// Components passed in exist from construction; the object is parented before SetActive, so an
    /// inactive one is switched off only after it is in place.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Gives back the new component rather than its object, so a caller can wire its fields at
    /// once.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The rows that panels create go under this child, and AwardsScripts grows its sizeDelta by
    /// 100 a row.
    /// </summary>
    static RectTransform Content(GameObject parent)
    {
        return (RectTransform)Obj("Content", parent, true, typeof(RectTransform)).transform;
    }

    // A mission or award row: a Text and a Toggle.
    static GameObject Row(string name, GameObject prefabs)
    {
        // Made under the templates, so the row stays inactive; the Text must be child 0 and the
        // Toggle child 1, the order that AwardsScripts reads with GetChild.
        GameObject row = Obj(name, prefabs);
        Add<Text>("Text", row);
        Add<Toggle>("Toggle", row);
        return row;
    }

    static GameObject Collider(string tag, GameObject parent, Vector3 position, Vector3 size)
    {
        // The object's name and its tag are the same; the position is relative to the parent
        // block.
        GameObject go = Obj(tag, parent);
        go.tag = tag;
        go.transform.localPosition = position;
        go.AddComponent<Collider>().size = size;
        return go;
    }

    // A block of track: five coins in one lane and an obstacle in another.
    static GameObject Block(string name, GameObject prefabs, int coinLane, int obstacleLane, float obstacleZ)
    {
        GameObject block = Obj(name, prefabs);
        // The coins sit at z = 20, 24, 28, 32 and 36 within the block, each 2 long, so they form
        // an unbroken line from 19 to 37.
        for (int i = 0; i < 5; i++)
            Collider("Coin", block, new Vector3(Lanes[coinLane], 1, 20 + i * 4), new Vector3(1, 1, 2));
        Collider("Obstacle", block, new Vector3(Lanes[obstacleLane], 0, obstacleZ), new Vector3(2, 2, 2));
        return block;
    }

    // A 3D button: a click invokes the method of the script.
    static GameObject Button(string name, GameObject parent, MonoBehaviour script, string method, AudioSource sound)
    {
        // Only the fields are set here; the button's behaviour lives in MyButtonScript.
        var button = Add<MyButtonScript>(name, parent);
        button.scriptToCall = script;
        button.methodToInvoke = method;
        button.soundOnClick = sound;
        return button.gameObject;
    }

    static GameObject[] Characters(GameObject parent)
    {
        // Three placeholders, each starting inactive.
        return new[] { Obj("Character0", parent, false), Obj("Character1", parent, false), Obj("Character2", parent, false) };
    }

    static void MissionPanel(GameObject prefabs, GameObject characters)
    {
        // Built at the scene root; both panels start off, and the row template lives under the
        // given templates object.
        var panel = Add<MissionPanel>("MissionPanel");
        panel.PausePanel = Obj("PausePanel", panel.gameObject, false);
        panel.MissionsPanel = Obj("MissionsPanel", panel.gameObject, false);
        panel.Content = Content(panel.MissionsPanel);
        panel.MissionToInstantiate = Row("MissionRow", prefabs);
        panel.characters = characters;
    }

    public static void Splash()
    {
        // The components that carry data across scenes share this one object.
        GameObject persistent = Obj("Persistent");
        persistent.AddComponent<Mission>();
        persistent.AddComponent<TaskCompletionChecker>();
        persistent.AddComponent<AndroidScript>();
        persistent.AddComponent<DoNotDistroy>();
        var fader = Add<SceneFader>("Fader");
        fader.img = fader.gameObject.AddComponent<Image>();
        // The fader starts opaque black, and the linear curve runs from 0 to 1 over one unit of
        // time.
        fader.img.color = new Color(0, 0, 0, 1);
        fader.curve = AnimationCurve.Linear(0, 0, 1, 1);
        var splash = Add<MainMenu>("Splash");
        splash.sceneFader = fader;
        // This must match a name registered by Program.Start, or the load has no scene to open.
        splash.levelToLoad = "Main Menu";
        var loading = Add<LoadingScript>("LoadingBar");
        loading.loadingBar = loading.gameObject.AddComponent<Image>();
        loading.loadingTime = 3;
        Add<DestroyOnStart>("EditorOnly");
    }

    public static void MainMenu()
    {
        // Every template of this scene goes under this inactive object, so the templates
        // themselves never run; only their copies do.
        GameObject prefabs = Obj("Prefabs", null, false);
        var sounds = Add<MainMenuSounds>("MainMenuSounds");
        sounds.TapButtonSound = Add<AudioSource>("TapButtonSound", sounds.gameObject);

        GameObject canvas = Obj("Canvas1");
        GameObject characters = Obj("Characters");
        // The panel starts off; its awards content is what MainMenuScreen hands on to
        // AwardsScripts.
        var mePanel = Add<MePanelScript>("MePanel", null, false);
        mePanel.AwardsPanel = Obj("AwardsPanel", mePanel.gameObject, false);
        mePanel.awardPanelContentPanel = Content(mePanel.AwardsPanel);
        mePanel.CharactersPanel = Obj("CharactersPanel", mePanel.gameObject);

        var selection = Add<CharacterSelection>("CharacterSelection");
        selection.titleImage = Obj("TitleImage", canvas);
        selection.TapToStart = Obj("TapToStart", canvas);
        selection.MeBtn = Obj("MeBtn", canvas);
        selection.MissionBtn = Obj("MissionBtn", canvas);
        selection.Canvas1 = canvas;
        selection.MePanel = mePanel.gameObject;
        // Two separate sets are built: one under Characters for the menu view and one under the Me
        // panel for selection.
        selection.MainMenuCharacters = Characters(characters);
        selection.Characters = Characters(mePanel.CharactersPanel);
        selection.SelectBtn = Obj("SelectBtn", mePanel.CharactersPanel, false);
        selection.SelectedBtn = Obj("SelectedBtn", mePanel.CharactersPanel, false);
        selection.SelectionButton = Obj("SelectionButton", mePanel.CharactersPanel);
        selection.CharacterCamera = Obj("CharacterCamera", null, false);

        var screen = Add<MainMenuScreen>("MainMenuScreen");
        screen.LoadingImage = Obj("LoadingImage", canvas, false);
        screen.characters = characters;
        screen.awardPanelContentObjMain = mePanel.awardPanelContentPanel;
        Add<AwardsScripts>("Awards").AwardToInstantiate = Row("AwardRow", prefabs);

        var scroll = Add<ScrollController>("ScrollController");
        scroll.content = Content(scroll.gameObject);
        for (int i = 0; i < 3; i++)
            Obj("Entry" + i, scroll.content.gameObject).transform.localPosition = new Vector3(i * 200, 0, 0);
        MissionPanel(prefabs, characters);
    }

    public static void GamePlay()
    {
        GameObject prefabs = Obj("Prefabs", null, false);
        var sounds = Add<SoundFxManager>("SoundFxManager");
        sounds.buttonTapSound = Add<AudioSource>("ButtonTapSound", sounds.gameObject);
        sounds.jumpSound = Add<AudioSource>("JumpSound", sounds.gameObject);
        var manager = Add<GameManager>("GameManager");
        var blocks = Add<BlockManager>("BlockManager");
        // The first block puts coins in the middle lane (x = 0) and an obstacle in the right lane
        // (x = 3) at z = 50.
        blocks.firstBlock = Block("FirstBlock", prefabs, 1, 2, 50);
        // Block1 has coins at x = -3 and an obstacle at x = 0, z = 45; Block2 has coins at x = 0
        // and an obstacle at x = -3, z = 30; Block3 has coins at x = 3 and an obstacle at x = -3,
        // z = 40.
        blocks.blockPrefabs = new[] { Block("Block1", prefabs, 0, 1, 45), Block("Block2", prefabs, 1, 0, 30), Block("Block3", prefabs, 2, 0, 40) };
        blocks.testBlocks = new GameObject[0];
        // Five pickup templates, each named and tagged by its kind, at the origin of the templates
        // object.
        Add<PowerUpGenerator>("PowerUpGenerator").powerUps = Array.ConvertAll(new[] { "Magnet", "Jetpack", "Shield", "CoinDoubler", "ScoreDoubler" },
            tag => Collider(tag, prefabs, Vector3.zero, new Vector3(1, 2, 2)));
        Add<ObjectPoolingManager>("ObjectPoolingManager").coinPrefab = Collider("Coin", prefabs, Vector3.zero, new Vector3(1, 1, 2));
        Add<UpperCoinsScript>("UpperCoins");
        Add<SwipeControl>("SwipeControl");
        Add<PlayerPowerManager>("PlayerPowerManager");

        var player = Add<PlayerScript>("Player");
        player.controller = player.gameObject.AddComponent<CharacterController>();
        // This controller is the player's box for overlaps, 1 wide, 2 high and 2 deep.
        player.controller.size = new Vector3(1, 2, 2);
        player.playerFBX = Obj("PlayerFBX", player.gameObject);
        // PlayRunAnimation looks up the Animation on its own object, so both components must share
        // PlayerFBX.
        player.playerFBX.AddComponent<Animation>();
        player.playerFBX.AddComponent<PlayerAnimationController>();
        player.Body = Obj("Body", player.playerFBX);
        player.magnetObject = Obj("Magnet", player.gameObject);
        player.jetPackObject = Obj("JetPack", player.gameObject);
        // Starts off.
        player.Shield = Obj("Shield", player.gameObject, false);
        player.Rain = Add<ParticleSystem>("Rain", player.gameObject);

        var gui = Add<GamePlayGUI>("GamePlayGUI");
        gui.scoreText = Add<Text>("Score", gui.gameObject);
        gui.resumeCounter = Add<Text>("ResumeCounter", gui.gameObject);
        gui.missionStatusText = Add<Text>("MissionStatus", gui.gameObject);
        gui.image2x = Add<Image>("2x", gui.gameObject);
        // The 2x marker starts hidden and the coin bar empty; AddCoins fills the bar.
        gui.image2x.enabled = false;
        gui.coinFillBar = Add<Image>("CoinBar", gui.gameObject);
        gui.coinFillBar.fillAmount = 0;

        // A template: PauseButtonClicked instantiates a copy, and each button on it calls the
        // method named after it, such as ResumeButtonClicked.
        var pauseScreen = Add<PauseScreenScript>("PauseScreen", prefabs);
        foreach (string button in new[] { "Resume", "Restart", "MainMenu" })
            Button(button, pauseScreen.gameObject, pauseScreen, button + "ButtonClicked", sounds.buttonTapSound);
        gui.pauseScreen = pauseScreen.gameObject;
        GameObject pauseButton = Button("PauseButton", null, gui, "PauseButtonClicked", sounds.buttonTapSound);
        // HideAllPlayingObjects switches off exactly these three when the game pauses.
        manager.playingObjects = new[] { player.gameObject, gui.gameObject, pauseButton };

        // Gameplay's mission panel gets no characters.
        MissionPanel(prefabs, null);
        // Starts off and is handed to the player.
        var popup = Add<GameOverPopupScript>("GameOverPopup", null, false);
        popup.scoreText = Add<Text>("Score", popup.gameObject);
        player.gameOverPopup = popup.gameObject;
        var track = Obj("Track");
        track.AddComponent<Renderer>();
        track.AddComponent<SetShaderOffsets>();
    }
}
