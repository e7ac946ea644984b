/*
 * Plays one-off clips through this object's AudioSource: each method stops the source, sets pitch
 * back to 1 so the clip is heard at normal speed, and plays its clip with PlayOneShot. Only
 * EngineSoundAudio is public.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip collision;
	public AudioClip winningSound;
	public AudioClip failSound;
	public AudioClip engineStart;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	void PlayCollisionAudio() {
		 GetComponent<AudioSource>().Stop();
		 GetComponent<AudioSource>().pitch = 1.0f;
		 GetComponent<AudioSource>().PlayOneShot(collision);
	}
	
	void PlayWinningAudio() {
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().pitch = 1.0f;
		GetComponent<AudioSource>().PlayOneShot(winningSound);
	}
	
	void PlayFailAudio() {
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().pitch = 1.0f;
		GetComponent<AudioSource>().PlayOneShot(failSound);
	}
	
	public void EngineSoundAudio() {
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().pitch = 1.0f;
		GetComponent<AudioSource>().PlayOneShot(engineStart);
	}
}
