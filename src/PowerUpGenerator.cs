/*
 * Spawns one random power-up prefab at the given position in a random lane. It refuses to spawn
 * while isPowerOnScreen is set, until a power's disable clears it.
 */
using UnityEngine;

public class PowerUpGenerator : MonoBehaviour {

	public static PowerUpGenerator instance;
	public GameObject[] powerUps;
	internal bool isPowerOnScreen;

	void Awake()
	{
		instance = this;
	}

	internal void GenerateRandomPower(Vector3 pos)
	{
		if (isPowerOnScreen) {
			return;
		}
		isPowerOnScreen = true;
		pos.x = GameManager.instance.lanePositions [Random.Range (0, 3)];
		Instantiate (powerUps[Random.Range(0, powerUps.Length)], pos, Quaternion.identity);
	}
}
