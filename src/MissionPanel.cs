/*
 * Tracks the first uncompleted mission in Mission.instance and shows its tasks as rows in a
 * scrollable list. GetCurrentMission runs in Start and again after each mission completes. It
 * copies task text and status into local lists, sets a flag for each task type present, and writes
 * each task's target to PlayerPrefs. Gameplay calls the UpdateMission...Collected methods to add
 * to per-task counts in PlayerPrefs. Each frame Update compares these counts with the targets,
 * marks tasks complete, ticks their toggles, and once every task is done marks the mission
 * complete, raises the stored score multiplier and loads the next mission. PauseBtnClicked and
 * MissionButtonClicked build the rows, and CancelButtonClicked destroys them and resumes time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionPanel : MonoBehaviour
{
    /// <summary>
    /// Set by the first panel whose Start runs; any later panel leaves this reference in place.
    /// </summary>
    public static MissionPanel instance;

    /// <summary>
    /// Opened only by PauseBtnClicked; CancelButtonClicked closes it along with MissionsPanel.
    /// </summary>
    [SerializeField]
    public GameObject PausePanel;
    [SerializeField]
    public GameObject MissionsPanel;
    /// <summary>
    /// Hidden while the mission list is open from MissionButtonClicked, and shown again by
    /// CancelButtonClicked only in the "Main Menu" scene.
    /// </summary>
    [SerializeField]
    public GameObject characters;

    /// <summary>
    /// Parent of the task rows; its height grows by 100 for each row shown and shrinks by 100 for
    /// each row destroyed.
    /// </summary>
    public RectTransform Content;
    /// <summary>
    /// Row prefab; ShowCurrentMission expects a Toggle among its children and a Text on its first
    /// child.
    /// </summary>
    [SerializeField]
    public GameObject MissionToInstantiate;

    /// <summary>
    /// missionText and taskStatus are indexed by task number within the current mission and are
    /// refilled by GetCurrentMission.
    /// </summary>
    List<string> missionText = new List<string>();
    List<bool> taskStatus = new List<bool>();
    /// <summary>
    /// Holds the rows from the last ShowCurrentMission; it stays empty until a panel has been
    /// opened.
    /// </summary>
    List<GameObject> tasksInstantiated = new List<GameObject>();
    /// <summary>
    /// Scene with build index 0, compared with the active scene to choose the sound source and the
    /// row x position.
    /// </summary>
    private Scene mainMenuScene;
    /// <summary>
    /// Index into Mission.instance.MissionsCount of the tracked mission, embedded in every
    /// PlayerPrefs key. If all missions are complete, GetCurrentMission leaves it and numberofTasks
    /// as they were.
    /// </summary>
    private int missionIndex;
    private int numberofTasks;
    /// <summary>
    /// Each flag is set when the current mission has at least one task of that type, so Update
    /// checks only the types the mission uses.
    /// </summary>
    internal bool isCoinsIncluded;
    internal bool isMagnetIncluded;
    internal bool isJetpacksIncluded;
    internal bool isShieldsIncluded;
    internal bool isCoinDoublerIncluded;
    internal bool isScoreDoublerIncluded;
    internal bool isJumpsIncluded;
    internal bool isSwipeRightIncluded;
    internal bool isSwipeLeftIncluded;
    internal bool isSlidesIncluded;
    /// <summary>
    /// Tasks counted as done for the current mission; when it reaches numberofTasks, Update
    /// completes the mission.
    /// </summary>
    private int taskCompletedCount;
    void Start()
    {
        mainMenuScene = SceneManager.GetSceneByBuildIndex(0);
        if (instance == null)
        {
            instance = this;
        }
        // Loads the mission at start so Update has something to track before any panel is opened.
        GetCurrentMission();
    }

    /// <summary>
    /// Closes both panels and sets the time scale back to 1. Rows are found by the "Task" tag
    /// rather than from tasksInstantiated, so every object with that tag is destroyed and counted
    /// in the height reduction.
    /// </summary>
    public void CancelButtonClicked()
    {
        if (SceneManager.GetActiveScene() == mainMenuScene)
        {
            MainMenuSounds.instance.TapButtonSound.Play();
        }
        else
        {
            SoundFxManager.instance.buttonTapSound.Play();

        }
        // Destroy takes effect at the end of the frame, but tasks.Length is read now; for example,
        // 3 rows remove 300 from Content, matching the 100 per row that ShowCurrentMission added.
        var tasks = GameObject.FindGameObjectsWithTag("Task");
        foreach (var task in tasks)
        {
            Destroy(task);
        }
        Content.sizeDelta -= new Vector2(0f, tasks.Length * 100f);
        PausePanel.SetActive(false);
        MissionsPanel.SetActive(false);
        // The gameplay branch sets SwipeControl's startCount and disables the player's Animation
        // component.
        if (SceneManager.GetActiveScene().name == "Game Play")
        {
            SwipeControl.instance.startCount = true;
            PlayerAnimationController.instance.GetComponent<Animation>().enabled = false;
        }
        if (SceneManager.GetActiveScene().name == "Main Menu")
        {
            characters.SetActive(true);
        }
        Time.timeScale = 1;
    }
    /// <summary>
    /// Time.timeScale is global and survives a scene load, so it is reset to 1 first; otherwise a
    /// paused value of 0 would carry into the menu.
    /// </summary>
    public void MainMenu()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        Time.timeScale = 1;
        SceneManager.LoadScene("Main Menu");
    }
    /// <summary>
    /// Clear All Bool Before Loading a Mission
    /// </summary>
    private void ClearAllBools()
    {
        // Needed because AssignPowerUpInitialCount only ever sets flags; without this, a type from
        // an earlier mission would still be checked in Update.
        isCoinsIncluded = false;
        isMagnetIncluded = false;
        isJetpacksIncluded = false;
        isShieldsIncluded = false;
        isCoinDoublerIncluded = false;
        isScoreDoublerIncluded = false;
        isJumpsIncluded = false;
        isSwipeRightIncluded = false;
        isSwipeLeftIncluded = false;
        isSlidesIncluded = false;

    }
    /// <summary>
    /// Loads First incompleted Mission From Mission class
    /// </summary>
    internal void GetCurrentMission()
    {
        // Scans missions in order and stops at the first one whose isCompleted is false; if
        // missions 0 and 1 are done, mission 2 is loaded. Flags, lists and the counter are reset
        // only when such a mission is found.
        for (int i = 0; i < Mission.instance.MissionsCount.Count; i++)
        {
            if (!(Mission.instance.MissionsCount[i].isCompleted))
            {
                ClearAllBools();
                missionText.Clear();
                taskStatus.Clear();
                tasksInstantiated.Clear();
                taskCompletedCount = 0;
                missionIndex = i;
                // numberofTasks bounds every task loop in the class, including Update and each
                // UpdateMission method.
                numberofTasks = Mission.instance.MissionsCount[i].TasksCount.Count;
                for (int j = 0; j < numberofTasks; j++)
                {
                    missionText.Add(Mission.instance.MissionsCount[i].TasksCount[j].MissionStatement);
                    taskStatus.Add(Mission.instance.MissionsCount[i].TasksCount[j].taskCompleted);
                    // Tasks finished under an earlier panel (an earlier run) count towards the mission.
                    if (taskStatus[j])
                    {
                        taskCompletedCount++;
                    }
                    // The string form of Task selects the case in AssignPowerUpInitialCount, so it
                    // must match one of the case labels exactly.
                    string taskType = Mission.instance.MissionsCount[i].TasksCount[j].Task.ToString();
                    int initialCount = Mission.instance.MissionsCount[i].TasksCount[j].toCollectCount;
                    // Targets are rewritten each time a mission is loaded. Collected counts are
                    // not reset here, so earlier progress stored in PlayerPrefs still counts.
                    AssignPowerUpInitialCount(taskType, initialCount, i, j);
                }

                break;
            }
        }
    }

    /// <summary>
    /// Assigns Power Ups
    /// </summary>
    public void AssignPowerUpInitialCount(string powerup, int count, int playerPrefsMissionIndex, int playerPrefsTaskIndex)
    {
        // Stores the target under "<Type>Mission<i>Task<j>"; for example, type Coins, mission 1,
        // task 2 gives "CoinsMission1Task2". An unrecognised type sets no flag and stores nothing.
        switch (powerup)
        {
            case "Coins":
                isCoinsIncluded = true;
                // Two tasks of the same type share one flag but keep separate keys, because the
                // task index is part of the key.
                PlayerPrefs.SetInt("CoinsMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            case "Magnets":
                isMagnetIncluded = true;
                PlayerPrefs.SetInt("MagnetsMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            case "Jetpacks":
                isJetpacksIncluded = true;
                PlayerPrefs.SetInt("JetpacksMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            case "Shields":
                isShieldsIncluded = true;
                PlayerPrefs.SetInt("ShieldsMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            case "CoinDoublers":
                isCoinDoublerIncluded = true;
                PlayerPrefs.SetInt("CoinDoublersMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            case "ScoreDoublers":
                isScoreDoublerIncluded = true;
                PlayerPrefs.SetInt("ScoreDoublersMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            case "Jumps":
                isJumpsIncluded = true;
                PlayerPrefs.SetInt("JumpsMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            case "Slides":
                isSlidesIncluded = true;
                PlayerPrefs.SetInt("SlidesMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            case "SwipeRight":
                isSwipeRightIncluded = true;
                PlayerPrefs.SetInt("SwipeRightMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            case "SwipeLeft":
                isSwipeLeftIncluded = true;
                PlayerPrefs.SetInt("SwipeLeftMission" + playerPrefsMissionIndex + "Task" + playerPrefsTaskIndex, count);
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// Show Current Mission
    /// </summary>
    private void ShowCurrentMission()
    {
        // Clearing the list first keeps row indices aligned with task numbers, which Update relies
        // on when it ticks toggles.
        tasksInstantiated.Clear();
        // The two branches differ only in the row x position: 285 in the main menu scene and 295
        // elsewhere.
        if (SceneManager.GetActiveScene() == mainMenuScene)
        {
            for (int i = 0; i < numberofTasks; i++)
            {
                GameObject newTask = Instantiate(MissionToInstantiate);
                // SetParent keeps the world transform by default, so the local position and a unit
                // scale are set afterwards to place the row in Content's space.
                newTask.transform.SetParent(Content.gameObject.transform);
                // Rows are spaced 100 apart downward from y = -70, so task 2 sits at y = -270.
                // Content grows by the same 100 per row, and CancelButtonClicked takes it back.
                newTask.transform.localPosition = new Vector3(285, -70 - (i * 100), 0f);
                newTask.GetComponentInChildren<Toggle>().isOn = taskStatus[i];
                newTask.transform.GetChild(0).transform.GetComponent<Text>().text = missionText[i];
                // This tag is how CancelButtonClicked later finds the rows to destroy.
                newTask.tag = "Task";
                newTask.transform.localScale = new Vector3(1f, 1f, 1f);
                tasksInstantiated.Add(newTask);
                Content.sizeDelta += new Vector2(0f, 100f);
            }
        }
        else
        {
            for (int i = 0; i < numberofTasks; i++)
            {
                GameObject newTask = Instantiate(MissionToInstantiate);
                newTask.transform.SetParent(Content.gameObject.transform);
                newTask.transform.localPosition = new Vector3(295, -70 - (i * 100), 0f);
                newTask.GetComponentInChildren<Toggle>().isOn = taskStatus[i];
                newTask.transform.GetChild(0).transform.GetComponent<Text>().text = missionText[i];
                newTask.tag = "Task";
                newTask.transform.localScale = new Vector3(1f, 1f, 1f);
                tasksInstantiated.Add(newTask);
                Content.sizeDelta += new Vector2(0f, 100f);
            }
        }
    }

    //Update is called once per frame
    void Update()
    {
        // Copies newly completed flags from Mission into taskStatus. Setting taskStatus[i] before
        // counting means each task is counted only once, however many frames its flag stays true.
        for (int i = 0; i < numberofTasks; i++)
        {
            if (Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                if (!taskStatus[i])
                {
                    taskStatus[i] = true;
                    // The Count check avoids indexing an empty list before any panel has been
                    // shown. The object test skips rows that CancelButtonClicked has already
                    // destroyed, because a destroyed Unity object tests false.
                    if (tasksInstantiated.Count > 0 && tasksInstantiated[i])
                    {
                        tasksInstantiated[i].GetComponentInChildren<Toggle>().isOn = true;
                    }
                    taskCompletedCount++;
                    // Skipped for the last task so that only "Mission Completed" shows, and
                    // skipped whenever GamePlayGUI.instance is unset.
                    if (taskCompletedCount != numberofTasks && GamePlayGUI.instance)
                    {
                        GamePlayGUI.instance.ShowMissionStatus("Task Completed");
                    }
                }

            }
        }
        // Runs every frame, but the isCompleted test lets it fire only once per mission.
        if (taskCompletedCount >= numberofTasks && !Mission.instance.MissionsCount[missionIndex].isCompleted)
        {
            Mission.instance.MissionsCount[missionIndex].isCompleted = true;
            taskCompletedCount = 0;
            if (GamePlayGUI.instance)
            {
                GamePlayGUI.instance.ShowMissionStatus("Mission Completed");

                // A stored value of 0 (or a missing key, which reads as 0) jumps to 2, and any
                // positive value rises by 1, so the sequence runs 0, 2, 3, 4. This happens only
                // when GamePlayGUI.instance exists.
                if (PlayerPrefs.GetInt("CurrentScoreMultiplier") > 0)
                {
                    PlayerPrefs.SetInt("CurrentScoreMultiplier", PlayerPrefs.GetInt("CurrentScoreMultiplier") + 1);
                }
                else
                {
                    PlayerPrefs.SetInt("CurrentScoreMultiplier", PlayerPrefs.GetInt("CurrentScoreMultiplier") + 2);
                }
                GamePlayGUI.instance.currentScoreMultiplier = PlayerPrefs.GetInt("CurrentScoreMultiplier");
            }
            // Loads the next mission in the same frame, so the target loop below already uses the
            // new missionIndex, flags and task count.
            GetCurrentMission();
        }

        // The flags are per mission, not per task, so every task index is checked against every
        // included type. A task of another type has no such target key and reads 0, which the != 0
        // test excludes. A count that steps past its target (coins under the doubler) also completes it.
        for (int taskIndex = 0; taskIndex < numberofTasks; taskIndex++)
        {
            // Only Mission's taskCompleted is set here; the first loop of the next frame ticks the
            // toggle and raises the counter.
            if (isCoinsIncluded && PlayerPrefs.GetInt("CoinsCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("CoinsMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("CoinsMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
            if (isMagnetIncluded && PlayerPrefs.GetInt("MagnetCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("MagnetsMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("MagnetsMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
            if (isJetpacksIncluded && PlayerPrefs.GetInt("JetpacksCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("JetpacksMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("JetpacksMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
            if (isShieldsIncluded && PlayerPrefs.GetInt("ShieldsCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("ShieldsMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("ShieldsMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
            if (isCoinDoublerIncluded && PlayerPrefs.GetInt("CoinDoublersCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("CoinDoublersMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("CoinDoublersMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
            if (isScoreDoublerIncluded && PlayerPrefs.GetInt("ScoreDoublersCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("ScoreDoublersMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("ScoreDoublersMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
            if (isJumpsIncluded && PlayerPrefs.GetInt("JumpsCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("JumpsMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("JumpsMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
            if (isSlidesIncluded && PlayerPrefs.GetInt("SlidesCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("SlidesMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("SlidesMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
            if (isSwipeRightIncluded && PlayerPrefs.GetInt("SwipeRightCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("SwipeRightMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("SwipeRightMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
            if (isSwipeLeftIncluded && PlayerPrefs.GetInt("SwipeLeftCollectedMission" + missionIndex + "Task" + taskIndex) >= PlayerPrefs.GetInt("SwipeLeftMission" + missionIndex + "Task" + taskIndex) && PlayerPrefs.GetInt("SwipeLeftMission" + missionIndex + "Task" + taskIndex) != 0)
            {
                Mission.instance.MissionsCount[missionIndex].TasksCount[taskIndex].taskCompleted = true;
            }
        }
    }

    /// <summary>
    /// Time.timeScale 0 freezes scaled time, but Update still runs, so task tracking continues
    /// while paused. CancelButtonClicked closes the panels and restores the time scale.
    /// </summary>
    public void PauseBtnClicked()
    {
        Debug.Log("PauseBtnClicked");
        SoundFxManager.instance.buttonTapSound.Play();
        ShowCurrentMission();
        PausePanel.SetActive(true);
        MissionsPanel.SetActive(true);
        Game.gameState = Game.GameState.Pause;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Builds the same rows as the pause path, but leaves time running and hides characters.
    /// </summary>
    public void MissionButtonClicked()
    {
        if (SceneManager.GetActiveScene() == mainMenuScene)
        {
            MainMenuSounds.instance.TapButtonSound.Play();
        }
        else
        {
            SoundFxManager.instance.buttonTapSound.Play();
        }

        ShowCurrentMission();
        MissionsPanel.SetActive(true);
        characters.SetActive(false);
    }

    /// <summary>
    /// Adds the amount to every task of the current mission that is not yet complete, whatever its
    /// type. For example, coins = 5 with tasks 0 and 2 open adds 5 to the Task0 and Task2 keys. A
    /// count can complete a task only where a nonzero Coins target exists for it. Counts persist in
    /// PlayerPrefs across runs.
    /// </summary>
    public void UpdateMissionCoinsCollected(int coins)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("CoinsCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("CoinsCollectedMission" + missionIndex + "Task" + i) + coins);
            }
        }
    }

    /// <summary>
    /// The counter key uses the singular "MagnetCollected" while the target key uses "Magnets";
    /// Update reads the same singular key.
    /// </summary>
    public void UpdateMissionMagnetsCollected(int magnetsCollected)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("MagnetCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("MagnetCollectedMission" + missionIndex + "Task" + i) + magnetsCollected);
            }
        }
    }
    /// <summary>
    /// Same pattern as UpdateMissionCoinsCollected, applied to the jetpack counter for open tasks.
    /// </summary>
    public void UpdateMissionJetpcaksCollected(int jetPacksCollected)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("JetpacksCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("JetpacksCollectedMission" + missionIndex + "Task" + i) + jetPacksCollected);
            }
        }
    }
    /// <summary>
    /// Same pattern, applied to the shield counter; tasks that are already complete stop
    /// accumulating.
    /// </summary>
    public void UpdateMissionShieldsCollected(int shieldsCollected)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("ShieldsCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("ShieldsCollectedMission" + missionIndex + "Task" + i) + shieldsCollected);
            }
        }
    }
    /// <summary>
    /// Same pattern, applied to the coin doubler counter.
    /// </summary>
    public void UpdateMissionCoinDoublersCollected(int coinDoublersCollected)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("CoinDoublersCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("CoinDoublersCollectedMission" + missionIndex + "Task" + i) + coinDoublersCollected);
            }
        }
    }
    /// <summary>
    /// Same pattern, applied to the score doubler counter.
    /// </summary>
    public void UpdateMissionScoreDoublersCollected(int scoreDoublersCollected)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("ScoreDoublersCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("ScoreDoublersCollectedMission" + missionIndex + "Task" + i) + scoreDoublersCollected);
            }
        }
    }
    /// <summary>
    /// Same pattern, applied to the jump counter; it can be called with any amount, including 0.
    /// </summary>
    public void UpdateMissionJumpsCollected(int jumpsCollected)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("JumpsCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("JumpsCollectedMission" + missionIndex + "Task" + i) + jumpsCollected);
            }
        }
    }
    /// <summary>
    /// Same pattern, applied to the slide counter.
    /// </summary>
    public void UpdateMissionSlidesCollected(int slidesCollected)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("SlidesCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("SlidesCollectedMission" + missionIndex + "Task" + i) + slidesCollected);
            }
        }
    }
    /// <summary>
    /// Same pattern, applied to the right-swipe counter.
    /// </summary>
    public void UpdateMissionSwipeRightCollected(int swipeRightCollected)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("SwipeRightCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("SwipeRightCollectedMission" + missionIndex + "Task" + i) + swipeRightCollected);
            }
        }
    }
    /// <summary>
    /// Same pattern, applied to the left-swipe counter, with the key read back by the SwipeLeft
    /// check in Update.
    /// </summary>
    public void UpdateMissionSwipeLeftCollected(int swipeLeftCollected)
    {
        for (int i = 0; i < numberofTasks; i++)
        {
            if (!Mission.instance.MissionsCount[missionIndex].TasksCount[i].taskCompleted)
            {
                PlayerPrefs.SetInt("SwipeLeftCollectedMission" + missionIndex + "Task" + i, PlayerPrefs.GetInt("SwipeLeftCollectedMission" + missionIndex + "Task" + i) + swipeLeftCollected);
            }
        }
    }
}
