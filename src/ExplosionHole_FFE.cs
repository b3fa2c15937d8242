using UnityEngine;

public class ExplosionHole_FFE : MonoBehaviour {

	void Start () {
		Destroy (gameObject, 90.0f);
	}

}
