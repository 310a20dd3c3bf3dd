/*
 * Plays the hit, nice and gangster-death sounds on one AudioSource that Start adds, and stays
 * silent while GameR.bSound is off. Because the source is shared, a new sound cuts off the one
 * playing. Start must run before any Play method, since the source is made there.
 */
using UnityEngine;

public class GameSoundResPlayR : MonoBehaviour {

	public AudioClip[] surroundings2;
	public AudioClip hit;
	public AudioClip nice;
	public AudioClip gDie;

	private AudioSource playAudio;

	public static GameSoundResPlayR gameSoundResPlayR;

	void Start () {
		gameSoundResPlayR = this;
		playAudio = gameObject.AddComponent<AudioSource>();
		playAudio.loop = false;
		playAudio.playOnAwake = false;
		playAudio.volume = 1.0f;
		playAudio.rolloffMode = AudioRolloffMode.Linear;
	}

	public void PlayHit() {
		if (!GameR.bSound) {
			return;
		}

		playAudio.clip = hit;
		playAudio.Play();
	}

	public void PlayNiceSound() {
		if (!GameR.bSound) {
			return;
		}

		playAudio.clip = nice;
		playAudio.Play();
	}

	public void PlayGDie() {
		if (!GameR.bSound) {
			return;
		}

		playAudio.clip = gDie;
		playAudio.Play();
	}
}
