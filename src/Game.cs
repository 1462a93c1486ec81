/*
 * Keeps the game's shared state in static fields, saves the best score and two power counts to
 * PlayerPrefs under fixed keys, and resumes a run after a save. Resuming clears the death flag,
 * returns to Playing, restarts the run animation and starts the player blinking.
 */
using UnityEngine;
	
public class Game : MonoBehaviour
{
	public static GameState gameState;
	public static int bestScore;
	public static int totalCoin;
	public static int boostPowerCount;
	public static int MegnetPowerCount;
	public static int JetpackPowerCount;
	public enum GameState
	{
		None,
		Start,
		Playing,//For level Gameplay
		Pause,
		GameOver
	}
	public static void Reset()
	{
		PlayerPrefs.DeleteAll ();
		bestScore = 0;
		SaveGameSettings();
	}
	internal static void LoadGameSettings()
	{
		// Each read falls back to the current static value when its key is absent, so on a first
		// launch the in-memory values stay.
		bestScore = PlayerPrefs.GetInt("Best Score", bestScore);
		boostPowerCount = PlayerPrefs.GetInt("Boost Power", boostPowerCount);
		MegnetPowerCount = PlayerPrefs.GetInt("Megnet Power", MegnetPowerCount); 
	}
	internal static void SaveGameSettings()
	{
		PlayerPrefs.SetInt("Best Score", bestScore);
		PlayerPrefs.SetInt("Boost Power", boostPowerCount);
		PlayerPrefs.SetInt("Megnet Power", MegnetPowerCount); 
	}
	internal static void SaveGame()
	{
		GameManager.instance.isDead = false;
		MissionPanel.instance.GetCurrentMission ();
		SwipeControl.instance.fromSaveMe = true;
		gameState = GameState.Playing;
		PlayerAnimationController.instance.PlayRunAnimation ();
		PlayerScript.instance.BlinkPlayer ();

	}
}
