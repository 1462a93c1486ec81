/*
 * Plays the Run clip on its own object's Animation, also when the magnet ends; Awake publishes the
 * instance.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour {

	public static PlayerAnimationController instance;

	void Awake () {
		instance = this;
	}

	public void PlayRunAnimation () {
		GetComponent<Animation> ().Play ("Run");
	}

	internal void OnMagnetDisable () {
		PlayRunAnimation ();
	}
}
