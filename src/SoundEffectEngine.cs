/*
 * The sound engine (SoundEngine). The engine clones it for every sound or voice effect, gives the
 * clone ID 1 and a volume, and calls playSound or playVoice with a number from GameConstants
 * (SOUND_* indexes sounds, VOICE_* indexes voices). The clone plays that clip through its
 * AudioSource and removes itself once the clip has played; the template (ID 0) stays.
 */
using UnityEngine;

public class SoundEffectEngine : MonoBehaviour {

	public int ID = 0;
	public float soundVolume = 1f;

	public AudioClip[] sounds;
	public AudioClip[] voices;

	public void playSound(int i){
		playClip(sounds[i]);
	}

	public void playVoice(int i){
		playClip(voices[i]);
	}

	private void playClip(AudioClip clip){
		AudioSource audioSource = GetComponent<AudioSource>();
		audioSource.clip = clip;
		audioSource.volume = soundVolume;
		audioSource.Play();
		if (ID != 0) {
			Destroy(gameObject, clip.length);
		}
	}
}
