/*
 * Destroys its GameObject the inspector-set number of seconds after Start.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour {

	public float time;
	
	void Start () {
		Destroy (gameObject, time);
	}

}
