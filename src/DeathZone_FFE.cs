/*
 * Lives for half a second. Until then, every frame gives its SphereCollider a fresh random radius:
 * 1 to 55 units, or 1 to 105 for any nonzero isArtilleryDeathZone.
 */
using UnityEngine;

public class DeathZone_FFE : MonoBehaviour {

	//0: Tank & Infantry, 1: Artillery
	public int isArtilleryDeathZone = 0;

	void Start () {
		Destroy (gameObject, 0.5f);
	}
	
	void Update () {
		if (isArtilleryDeathZone == 0) {
			gameObject.GetComponent <SphereCollider> ().radius = Random.Range (1.0f, 55.0f);
		}
		else {
			gameObject.GetComponent <SphereCollider> ().radius = Random.Range (1.0f, 105.0f);
		}
	}
}
