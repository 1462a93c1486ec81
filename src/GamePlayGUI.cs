using UnityEngine;
using UnityEngine.UI;

public class GamePlayGUI : MonoBehaviour {

	public static GamePlayGUI instance;
	public Text scoreText;
	public Text resumeCounter;
	public Text missionStatusText;
	public Image image2x;
	public Image coinFillBar;

	internal int currentScoreMultiplier = 1;
	// 1 when no 2x power is running.
	internal int Multiplier = 1;
	internal bool is2xMultiplier;
	internal int currentFillBarCount;
	internal bool imageBlink;
	internal bool check;

	void Awake () {
		instance = this;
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
}
