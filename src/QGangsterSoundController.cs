/*
 * Plays ak47Clip or m4a1Clip on the object's own AudioSource when AK47ClipSound or M4a1ClipSound
 * is called, and stays silent while sound is off.
 */
using UnityEngine;

public class QGangsterSoundController : MonoBehaviour {

	public AudioClip ak47ShootClip;
	public AudioClip[] m4a1ShootClip;
	public AudioClip ak47Clip;
	public AudioClip m4a1Clip;

	void AK47ClipSound(){
		PlayClip(ak47Clip);
	}

	void M4a1ClipSound(){
		PlayClip(m4a1Clip);
	}

	private void PlayClip(AudioClip clip){
		if(!GameR.bSound)
			return;
		AudioSource gAudio = GetComponent<AudioSource>();
		gAudio.clip = clip;
		gAudio.Play();
	}
}
