/*
 * Publishes the gameplay tap and jump sounds through a static instance that Awake sets.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour {

	public static SoundFxManager instance;
	public AudioSource buttonTapSound;
	public AudioSource jumpSound;

	void Awake () {
		instance = this;
	}
}
