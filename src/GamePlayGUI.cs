using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayGUI : MonoBehaviour {

	public static GamePlayGUI instance;
	public Text scoreText;
	public Text resumeCounter;
	public Text missionStatusText;
	public Image image2x;
	public Image coinFillBar;
	// Coins that fill the bar.
	public int coinsForFullBar = 20;
	public GameObject pauseScreen;

	internal int currentScoreMultiplier = 1;
	// 1 when no 2x power is running.
	internal int Multiplier = 1;
	internal bool is2xMultiplier;
	internal int currentFillBarCount;
	internal bool imageBlink;
	internal bool check;
	internal int score;
	float distance;
	float lastZ;

	void Awake () {
		instance = this;
	}

	void Start () {
		currentScoreMultiplier = (int)Mathf.Max (1, PlayerPrefs.GetInt ("CurrentScoreMultiplier"));
		lastZ = PlayerScript.instance.transform.position.z;
	}

	/// <summary>
	/// While playing, the score grows with the distance run times both multipliers. A full coin bar
	/// blinks until it is spent.
	/// </summary>
	void Update () {
		float z = PlayerScript.instance.transform.position.z;
		if (Game.gameState == Game.GameState.Playing) {
			distance += (z - lastZ) * Multiplier * currentScoreMultiplier;
			score = (int)distance;
			scoreText.text = score.ToString ();
		}
		lastZ = z;
		coinFillBar.enabled = !imageBlink || (int)(Time.time * 4) % 2 == 0;
	}

	internal void AddCoins (int coins) {
		currentFillBarCount += coins;
		coinFillBar.fillAmount = (float)currentFillBarCount / coinsForFullBar;
		if (coinFillBar.fillAmount >= 1 && !check) {
			check = true;
			imageBlink = true;
		}
	}

	/// <summary>
	/// Shows the words in the mission status text for two seconds.
	/// </summary>
	internal void ShowMissionStatus (string status) {
		missionStatusText.text = status;
		CancelInvoke ("HideMissionStatus");
		Invoke ("HideMissionStatus", 2f);
	}

	void HideMissionStatus () {
		missionStatusText.text = string.Empty;
	}

	//click callbacks
	public void PauseButtonClicked () {
		Game.gameState = Game.GameState.Pause;
		GameManager.instance.HideAllPlayingObjects ();
		Instantiate (pauseScreen).GetComponent<PauseScreenScript> ().BringItForward ();
	}

	void RestartButtonClicked () {
		SceneManager.LoadScene ("Game Play");
	}

	void MainMenuButtonClicked () {
		SceneManager.LoadScene ("Main Menu");
	}
}
