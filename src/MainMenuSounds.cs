/*
 * Publishes the menu's tap sound through a static instance that Awake sets.
 */
using UnityEngine;

public class MainMenuSounds : MonoBehaviour {

	public static MainMenuSounds instance;
	public AudioSource TapButtonSound;

	void Awake () {
		instance = this;
	}
}
