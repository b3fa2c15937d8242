/*
 * Plays the assigned clip on this object's AudioSource at start as looping mission background
 * music at volume 0.3.
 */
using UnityEngine;

public class MissionEffectManager_TR : MonoBehaviour {
	// Background Musics of Missions

	public AudioClip clip_GunfireBGM;

	private AudioSource source_MissionBGM;

	private void Start(){
		source_MissionBGM = gameObject.GetComponent<AudioSource> ();
		source_MissionBGM.clip = clip_GunfireBGM;
		source_MissionBGM.loop = true;
		source_MissionBGM.volume = 0.3f;
		source_MissionBGM.Play ();
	}

}
