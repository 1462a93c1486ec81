using UnityEngine;

/// <summary>
/// Holds the run's tuning values, as set in the inspector, and starts the run.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager instance;
	internal bool isDead;

	//powers
	public float speedBoostDueToJetPack = 2f;
	public float powerDuration = 10f;

	//player movement
	public float gravity = 60f;
	public float playerStartSpeed = 20f;
	// The middle lane sits at x = 0, which UpperCoinsScript relies on.
	public float[] lanePositions = { -3f, 0f, 3f };
	public float playerLeftRightSpeed = 30f;
	public float jetPackHeight = 10f;
	// The upward speed of a jump: with gravity at 60 the player is more than 2 units up for 0.44 s.
	public float jumpHeight = 20f;

	//track curve, handed to the shader
	public Vector4 platformCurveAmount = new Vector4(0f, -0.002f, 0f, 0f);

	//sky coins laid out with the jetpack
	public int numberOfUpperCoins = 30;
	public float gapBetweenCoins = 4f;

	//track
	public float blockLength = 60f;
	float nextBlockZ;

	//the player and the HUD, hidden while the pause screen is up
	public GameObject[] playingObjects;

	void Awake () {
		instance = this;
	}

	void Start () {
		Game.LoadGameSettings ();
		Game.gameState = Game.GameState.Playing;
	}

	/// <summary>
	/// Keeps three block lengths of track generated ahead of the player. Each block after the first
	/// asks for a pickup 10 units into it.
	/// </summary>
	void Update () {
		while (nextBlockZ < PlayerScript.instance.transform.position.z + blockLength * 3) {
			BlockManager.instance.GenerateBlock (new Vector3 (0f, 0f, nextBlockZ));
			if (nextBlockZ > 0f) {
				PowerUpGenerator.instance.GenerateRandomPower (new Vector3 (0f, 1f, nextBlockZ + 10f));
			}
			nextBlockZ += blockLength;
		}
	}

	internal void HideAllPlayingObjects () {
		foreach (GameObject playingObject in playingObjects) {
			playingObject.SetActive (false);
		}
	}

	void ShowAllPlayingObjects () {
		foreach (GameObject playingObject in playingObjects) {
			playingObject.SetActive (true);
		}
	}
}
