using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the awards, each a best score to reach, ticked once the saved best score reaches it.
/// </summary>
public class AwardsScripts : MonoBehaviour {

	public static AwardsScripts instance;
	public GameObject AwardToInstantiate;
	public int[] awardScores = { 500, 1000, 2500, 5000 };

	void Awake () {
		instance = this;
	}

	internal void AwardsStart () {
		RectTransform content = MainMenuScreen.instance.awardPanelContentObjMain;
		for (int i = 0; i < awardScores.Length; i++) {
			GameObject newAward = Instantiate (AwardToInstantiate);
			newAward.transform.SetParent (content.gameObject.transform);
			// Spaced as the mission rows are.
			newAward.transform.localPosition = new Vector3 (285, -70 - (i * 100), 0f);
			newAward.transform.GetChild (0).GetComponent<Text> ().text = "Score " + awardScores [i];
			newAward.transform.GetChild (1).GetComponent<Toggle> ().isOn = PlayerPrefs.GetInt ("Best Score") >= awardScores [i];
			content.sizeDelta += new Vector2 (0f, 100f);
		}
	}
}
