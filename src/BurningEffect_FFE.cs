/*
 * Plays the explosion clip once through this object's AudioSource at start, then destroys the
 * object, and the sound with it, after 60 seconds.
 */
using UnityEngine;

public class BurningEffect_FFE : MonoBehaviour {

	public AudioClip clip_Explosion;
	
	private AudioSource source_Explosion;
	
	void Start () {
		source_Explosion = GetComponent <AudioSource> ();
		source_Explosion.clip = clip_Explosion;
		source_Explosion.volume = 1.0f;
		source_Explosion.Play ();
		
		Destroy (gameObject, 60.0f);
	}
	



}
