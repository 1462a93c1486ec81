/*
 * Turns each power-up on and schedules its disable after GameManager.powerDuration seconds.
 * Collecting the same power again cancels the pending disable first, so the timer restarts. When
 * that mission type is tracked, enabling also counts the pickup for the mission panel. Disabling
 * clears PowerUpGenerator.isPowerOnScreen so that another pickup may spawn. PlayerScript and
 * SwipeControl read the flags here to change movement, coin value and input. inPowerUpMode is a
 * single flag shared by all powers, so any disable clears it.
 */
using UnityEngine;

public class PlayerPowerManager : MonoBehaviour {

	public static PlayerPowerManager instance;
	internal bool isMagnetEnabled;
	internal bool isJetpackEnabled;
	internal bool is2xMultiplierEnabled;
	internal bool isJetPackJustTurnedOff;
	internal bool isCoinDoublerActive;
	internal bool inPowerUpMode;

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		
	}

	internal void EnableJetPack()
	{
		inPowerUpMode = true;
		if (MissionPanel.instance.isJetpacksIncluded) {
			MissionPanel.instance.UpdateMissionJetpcaksCollected (1);
		}
		// Cancelling keeps a queued PlayRunAnimation from replacing the Flying clip.
		PlayerAnimationController.instance.CancelInvoke ("PlayRunAnimation");
		// Marking the player airborne makes PlayerScript reset gravity and this flag on the next
		// ground contact, and play the run animation when gravity is still the default.
		PlayerScript.instance.hasJumpedFromGround = true;
		PlayerScript.instance.playerFBX.GetComponent<Animation> ().Play ("Flying");
		PlayerScript.instance.speedBoostDueToJetPack = GameManager.instance.speedBoostDueToJetPack;
		PlayerScript.instance.jetPackObject.SetActive (true);
		// A value of 1 gives PlayerScript's grounded move vector an upward part of 0.4 times the
		// boost. With gravity skipped while the jetpack is on, that lifts the player up to
		// jetPackHeight.
		PlayerScript.instance.isJetPackActive = 1;
		isJetpackEnabled = true;
		this.CancelInvoke ("DisableJetPack");
		this.Invoke ("DisableJetPack", GameManager.instance.powerDuration);
		//----------create sky coins-----------
		StartCoroutine(UpperCoinsScript.instance.CreateJetpackCoins());

	}

	internal void DisableJetPack()
	{
		inPowerUpMode = false;
		PlayerScript.instance.playerFBX.GetComponent<Animation> ().Play ("Jump");
		PlayerScript.instance.speedBoostDueToJetPack = 1f;
		PowerUpGenerator.instance.isPowerOnScreen = false;
		// Blocks DownSwiped until the player lands; PlayerScript clears it on ground contact.
		isJetPackJustTurnedOff = true;
		isJetpackEnabled = false;
		PlayerScript.instance.isJetPackActive = 0;
		PlayerScript.instance.jetPackObject.SetActive (false);
	}

	internal void EnableMagnet()
	{
		inPowerUpMode = true;
		if (MissionPanel.instance.isMagnetIncluded) {
			MissionPanel.instance.UpdateMissionMagnetsCollected (1);
		}
		PlayerScript.instance.playerFBX.GetComponent<Animation> ().Play ("RunMagnet");
		PlayerScript.instance.magnetObject.SetActive (true);
		isMagnetEnabled = true;
		this.CancelInvoke ("DisableMagnet");
		this.Invoke ("DisableMagnet", GameManager.instance.powerDuration);
	}

	void DisableMagnet()
	{
		inPowerUpMode = false;
		PowerUpGenerator.instance.isPowerOnScreen = false;
		PlayerScript.instance.magnetObject.SetActive (false);
		PlayerAnimationController.instance.OnMagnetDisable ();
		isMagnetEnabled = false;
	}

	internal void Enable2xMultiplier()
	{
		inPowerUpMode = true;
		if (MissionPanel.instance.isScoreDoublerIncluded) {
			MissionPanel.instance.UpdateMissionScoreDoublersCollected (1);
		}
		is2xMultiplierEnabled = true;
		GamePlayGUI.instance.is2xMultiplier = true;
		GamePlayGUI.instance.Multiplier = 2;
		GamePlayGUI.instance.image2x.enabled = true;
		this.CancelInvoke ("Disable2xMultiplier");
		this.Invoke ("Disable2xMultiplier", GameManager.instance.powerDuration);
	}

	void Disable2xMultiplier()
	{
		inPowerUpMode = false;
		GamePlayGUI.instance.Multiplier = 1;
		PowerUpGenerator.instance.isPowerOnScreen = false;
		GamePlayGUI.instance.is2xMultiplier = false;
		GamePlayGUI.instance.image2x.enabled = false;
	}

	internal void EnableShield()
	{
		inPowerUpMode = true;
		if (MissionPanel.instance.isShieldsIncluded) {
			MissionPanel.instance.UpdateMissionShieldsCollected (1);
		}
		PlayerScript.instance.Shield.SetActive (true);
		this.CancelInvoke ("DisableSheild");
		this.Invoke ("DisableSheild", GameManager.instance.powerDuration);
	}

	internal void DisableSheild()
	{
		inPowerUpMode = false;
		// The cancel matters because PlayerScript calls this directly when an obstacle hits the
		// shield, before the timer has run out.
		this.CancelInvoke ("DisableSheild");
		PowerUpGenerator.instance.isPowerOnScreen = false;
		PlayerScript.instance.Shield.SetActive (false);
	}

	internal void EnableCoinDoubler()
	{
		inPowerUpMode = true;
		if (MissionPanel.instance.isCoinDoublerIncluded) {
			MissionPanel.instance.UpdateMissionCoinDoublersCollected (1);
		}
		isCoinDoublerActive = true;
		this.CancelInvoke ("DisableCoinDoubler");
		this.Invoke ("DisableCoinDoubler", GameManager.instance.powerDuration);
	}

	void DisableCoinDoubler()
	{
		inPowerUpMode = false;
		isCoinDoublerActive = false;
		PowerUpGenerator.instance.isPowerOnScreen = false;
	}
}
