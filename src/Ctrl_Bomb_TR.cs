/*
 * Drives a dropped bomb, rocket or tank shell from spawn to detonation. Awake scatters its spawn
 * position or aim according to the type flags and schedules removal after 10 seconds. FixedUpdate
 * moves it every physics step. OnTriggerEnter sets isExploded, which FixedUpdate turns into a
 * single explosion. The flags are read in combination, so one object can get several scatter
 * offsets.
 */
using UnityEngine;

public class Ctrl_Bomb_TR : MonoBehaviour {

	public bool isEnemy;
	public bool isAircraftBomb;
	public bool isRocket;
	public bool isTankHE;
	public bool isStukaBomb;
	public bool isA10Rocket;
	public bool isNotRandomPosition;
	public GameObject explosion;
	public GameObject deathZone;
	public GameObject explosionDecal;
	public AudioClip clip_Drop;

	AudioSource source_Effect;
	Transform m_transform;

	/// <summary>
	/// isExploded is raised by the trigger, while COT_Exploded makes sure the explosion prefabs
	/// spawn only once.
	/// </summary>
	bool isExploded, COT_Exploded;
	float bombVelocity = 0.9f;

	void Awake(){
		m_transform = transform;

		source_Effect = gameObject.GetComponent <AudioSource>();
		source_Effect.clip = clip_Drop;
		source_Effect.volume = 0.2f;
		if(!isA10Rocket){
			source_Effect.Play();
		}
		// Offsets add up: an aircraft bomb without isNotRandomPosition can be shifted sideways by
		// up to 10 + 90 = 100 units.
		if (!isNotRandomPosition) {
			m_transform.position += new Vector3 (Random.Range (-10f, 10f), 0, Random.Range (-3f, 3f));
		}
		if (isTankHE) {
			m_transform.localEulerAngles += new Vector3 (Random.Range (0.05f, 0.5f), 0, 0);
		}
		if (isRocket) {
			m_transform.localEulerAngles += new Vector3 (Random.Range (-4f, 4f), Random.Range (-4f, 4f), Random.Range (-4f, 4f));
		}
		if (isStukaBomb) {
			m_transform.position += new Vector3 (Random.Range (-50f, 50f), 0, Random.Range (-3f, 3f));
		}
		if (isAircraftBomb) {
			m_transform.position += new Vector3 (Random.Range (-90f, 90f), 0, Random.Range (-90f, 90f));
		}

		// Fallback removal for a projectile that never touches anything.
		Destroy (gameObject, 10f);
	}

	void FlyToTarget(){
		//Rocket, Fly direct
		if (isRocket || isTankHE) {

			if (!isAircraftBomb) {
				// Each step covers a fixed fraction of the way to a point 150 units ahead in local
				// space. With a 0.02 s fixed step, the fraction is 0.02 × 0.9 × 2 = 0.036, about
				// 5.4 units per step.
				m_transform.position = Vector3.Lerp (m_transform.position, m_transform.TransformPoint (Vector3.forward * 150f), Time.deltaTime * bombVelocity * 2f);
			}
		}
		//Bomb, Fly down
		if (!isRocket && isAircraftBomb && !isTankHE) {

			if (!isStukaBomb) {
				// The two Lerps combine into a curved path. Regular bombs sink slowly while moving
				// forward faster, and Stuka bombs swap those weights for a steeper dive.
				m_transform.position = Vector3.Lerp (m_transform.position, m_transform.TransformPoint (Vector3.up * -150f), Time.deltaTime * 0.35f);
				m_transform.position = Vector3.Lerp (m_transform.position, m_transform.TransformPoint (Vector3.forward * 150f), Time.deltaTime * bombVelocity);
			} else {
				m_transform.position = Vector3.Lerp (m_transform.position, m_transform.TransformPoint (Vector3.forward * 150f), Time.deltaTime * bombVelocity * 0.35f);
				m_transform.position = Vector3.Lerp (m_transform.position, m_transform.TransformPoint (Vector3.up * -150f), Time.deltaTime * bombVelocity);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		
		if (other.gameObject.CompareTag ("Land")) {

			isExploded = true;
		}
		// Tank shells also detonate on the other side's tag: Enemy for player shells and Player
		// for enemy shells.
		if (isTankHE) {
			if (!isEnemy) {
				if (other.gameObject.CompareTag ("Enemy")) {

					isExploded = true;
				}
			} else {
				if (other.gameObject.CompareTag ("Player")) {

					isExploded = true;
				}
			}
		}
	}

	void FixedUpdate(){

		FlyToTarget ();

		if (isExploded && !COT_Exploded) {

			Instantiate (explosion, m_transform.position, m_transform.rotation);
			Instantiate (deathZone, m_transform.position, m_transform.rotation);
			Instantiate (explosionDecal, m_transform.position + new Vector3 (0, 0.8f, 0), Quaternion.Euler (Vector3.up));
			// The object keeps moving for these 1.5 seconds before it is removed.
			Destroy (gameObject, 1.5f);
			COT_Exploded = true;
		}
	}
}
