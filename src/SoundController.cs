/*
 * Plays short one-shot clips through a pool of three audio sources and controls the engine loop's
 * pitch and a global mute; Start stores the instance in Static so other scripts can reach it.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public AudioClip ClickSound;
	public static SoundController Static;
	public AudioSource[] audioSources;
	public AudioClip[] Clips;
	public string[] ClipsName;
	public AudioSource bgSound;
	public AudioSource Booster;
	public AudioListener thisListner;

	void Start () {
		Static = this;
	}

	public void playSoundFromName(string clipName){
		// ClipsName and Clips must line up index for index, because an unknown name gives IndexOf
		// -1 and the lookup throws.
		swithAudioSources (Clips [System.Array.IndexOf (ClipsName, clipName)]);

	}

	public void changePitchEngine(float value){
		bgSound.pitch = 1.28f + value;

	}

	public void PlayClickSound (){
		swithAudioSources (ClickSound);

	}

	public void StopSounds()
	{
	}

	void swithAudioSources(AudioClip clip){
		// The sources are tried in the order 2, then 1, then 0, and when all are busy source 0
		// layers the clip over its sound.
		if (audioSources [2].isPlaying) {
			if (audioSources [1].isPlaying) {
				audioSources [0].PlayOneShot (clip);
			} else {
				audioSources [1].PlayOneShot (clip);
			}
		} else {
			audioSources [2].PlayOneShot (clip);
		}
	}

	void StopBG(){
		bgSound.gameObject.SetActive (false);
	}


	public void ToggleMute()
	{
		thisListner.enabled = !thisListner.enabled;
		
	}


}
