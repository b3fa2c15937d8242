/*
 * Start sets up the object's AudioSource with a non-looping button clip, and PlayButtonSound plays
 * it. PlayButtonSound needs Start to have run first, or the source is still unset.
 */
using UnityEngine;

public class ButtonSound_FFE : MonoBehaviour {

	public AudioClip clip_SoundButton;
	
	private AudioSource source_SoundButton;

	void Start () {
		
		source_SoundButton = GetComponent <AudioSource> ();
		source_SoundButton.clip = clip_SoundButton;
		source_SoundButton.volume = 1.0f;
		source_SoundButton.loop = false;
		
	}
	
	public void PlayButtonSound () {
		source_SoundButton.Play ();
	}
	
}
