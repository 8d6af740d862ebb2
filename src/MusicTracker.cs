/*
 * Plays clips from the audioClip array on the attached AudioSource, starting with the intro clip,
 * and sets its volume and pitch.
 */
using UnityEngine;

public class MusicTracker : MonoBehaviour {

	public AudioClip[] audioClip;

	private AudioSource audioSource;
	private float maxPitch = 1f;
	private float minPitch = 0.1f;

	public float volume;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		audioSource.clip = audioClip [GameConstants.MUSIC_INTRO];
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// With stop set, the track restarts from the beginning; otherwise it plays only when nothing
	/// is already playing.
	/// </summary>
	public void playMusic(int track, bool stop){
		if (stop) {
						audioSource.Stop ();
						audioSource.clip = audioClip [track];
						audioSource.Play ();
				}
		
		if (audioSource.isPlaying == false) {
				audioSource.clip = audioClip [track];
				audioSource.Play ();
		}
	}

	public void setMinPitchValue(float pitch){
		minPitch = pitch;
	}

	public void setVolume(float volume){
		audioSource.volume = volume;
	}

	/// <summary>
	/// Moves pitch by 0.05 per call, toward 1 when true or toward minPitch when false, and holds it
	/// at the limit once reached.
	/// </summary>
	public void setPitch(bool bPitch){
		if (!bPitch) {
			if (audioSource.pitch > minPitch) {
				audioSource.pitch -= 0.05f;
			} else {
				audioSource.pitch = minPitch;
			}
		} else {
			if(audioSource.pitch < maxPitch){
				audioSource.pitch += 0.05f;
			}else{
				audioSource.pitch = maxPitch;
			}
		}
	}
}
