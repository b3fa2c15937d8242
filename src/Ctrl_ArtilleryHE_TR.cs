/*
 * Drives one artillery shell from launch to impact. Awake plays the firing sound and picks the aim
 * point: a player shell aims at the 4th company rally point, while an enemy shell asks
 * CombatManager_TR for a target index and reads that player's position on a later physics step.
 * FixedUpdate steers and moves the shell each step. OnTriggerEnter only raises a flag, and the
 * next FixedUpdate spawns the explosion objects from it.
 */
using UnityEngine;

public class Ctrl_ArtilleryHE_TR : MonoBehaviour 
{
		public bool 			isEnemy;
		public GameObject 		explosion;
		public GameObject 		deathZone;
		public GameObject 		explosionDecal;
		/// <summary>
		/// Zero means an enemy shell has no target yet. Otherwise it is an index into
		/// combat.transform_Player.
		/// </summary>
		private int 			myTargetID;
	
		public AudioClip 		clip_Effect;
		private AudioSource 	source_Effect;
	
		private MissionPlayManager_TR missionPlay;
		private CombatManager_TR combat;
		private Vector3 		pos_Origin;
		private Vector3 		pos_Advanced;
		private Vector3 		pos_Target;
		private Transform 		m_transform;
		private bool 			haveTarget;
		private bool 			isExploded;
		private bool 			COT_Exploded;
		/// <summary>
		/// Scales the forward step in FlyTo_Target.
		/// </summary>
		private float 			bombVelocity = 0.9f;

		void Awake () 
		{
				m_transform 		= transform;
				missionPlay 		= GameObject.Find ("MissionPlayManager_TR").GetComponent <MissionPlayManager_TR> ();
				combat 				= GameObject.Find ("CombatManager_TR").GetComponent <CombatManager_TR> ();
				source_Effect 		= gameObject.GetComponent <AudioSource> ();
				source_Effect.clip 	= clip_Effect;
				source_Effect.loop 	= false;
				// Enemy shells play at half volume.
				if (!isEnemy) 
						source_Effect.volume = 1.0f;
				else
						source_Effect.volume = 0.5f;
				source_Effect.Play ();
				pos_Origin 			= m_transform.position;
				// A random ground-plane scatter of up to ±100 on x and z, added to the target.
				// Every shell therefore lands somewhere in a square around the aim point.
				pos_Advanced		= new Vector3 (Random.Range (-100f, 100f), 0, Random.Range (-100f, 100f));
				// Enemy shells leave pos_Target unset here and fill it in through FixedUpdate.
				if (!isEnemy)
						pos_Target 	= missionPlay.point_PlayerRally_4thCompany;
		}
	
		void FlyTo_Target(Vector3 targetPosition)
		{
				// Steering happens only after 800 units of flight and stops within 350 units of
				// the aim point. The first and last legs fly straight along the current heading.
				if (Vector3.Distance (m_transform.position, pos_Origin) > 800 && Vector3.Distance (m_transform.position, pos_Target + pos_Advanced) > 350) 
				{
						// Compares points 10 units above and below the shell's local up axis to
						// see which side the aim point lies on. The shell then pitches toward it
						// at 15 degrees per second.
						if (Vector3.Distance (pos_Target + pos_Advanced, m_transform.TransformPoint (Vector3.up *  10) ) > 
								Vector3.Distance (pos_Target + pos_Advanced, m_transform.TransformPoint (Vector3.up * -10) ))
								m_transform.Rotate (Time.deltaTime * 15.0f, 0, 0);
						if (Vector3.Distance (pos_Target + pos_Advanced, m_transform.TransformPoint (Vector3.up *  10) ) < 
								Vector3.Distance (pos_Target + pos_Advanced, m_transform.TransformPoint (Vector3.up * -10) ))
								m_transform.Rotate (Time.deltaTime * -15.0f, 0, 0);
						// The same test along the local right axis yaws the shell toward the aim
						// point.
						if (Vector3.Distance (pos_Target + pos_Advanced, m_transform.TransformPoint (Vector3.right *  10) ) > 
								Vector3.Distance (pos_Target + pos_Advanced, m_transform.TransformPoint (Vector3.right * -10) ))
								m_transform.Rotate (0, Time.deltaTime * -15.0f, 0);
						if (Vector3.Distance (pos_Target + pos_Advanced, m_transform.TransformPoint (Vector3.right *  10) ) < 
								Vector3.Distance (pos_Target + pos_Advanced, m_transform.TransformPoint (Vector3.right * -10) ))
								m_transform.Rotate (0, Time.deltaTime * 15.0f, 0);
				}
				// The shell moves a fraction 1.8·Δt of the way to a point 150 units ahead. At a
				// 0.02 s fixed step that is 0.036 × 150 = 5.4 units, or about 270 units per
				// second.
				m_transform.position = Vector3.Lerp (m_transform.position, m_transform.TransformPoint (Vector3.forward * 150), Time.deltaTime * bombVelocity * 2.0f);
		}
	
		void OnTriggerEnter (Collider other)
		{
				// A shell explodes on land, or on the opposing side's tag.
				if (other.gameObject.CompareTag ("Land"))
						isExploded = true;
				if (!isEnemy) {
						if (other.gameObject.CompareTag ("Enemy"))
								isExploded = true;
				} else {
						if (other.gameObject.CompareTag ("Player"))
								isExploded = true;
				}
		}
	
		void FixedUpdate () 
		{
				if (!isEnemy) {
						FlyTo_Target (pos_Target + pos_Advanced);
				} else {
						// While the lookup returns 0, the enemy shell keeps asking and does not
						// move.
						if (myTargetID == 0) {
								myTargetID = combat.Find_MyArtilleryTarget_Enemy ();
						} else {
								if (!haveTarget) {
										// The target's position is read once and cached, so a
										// moving target is not tracked.
										pos_Target = combat.transform_Player [myTargetID].position;
										haveTarget = true;
								} else {
										FlyTo_Target (pos_Target + pos_Advanced);
								}
						}
				}
				
				// COT_Exploded makes the explosion, damage zone and decal spawn only once, even
				// though isExploded stays true.
				if (isExploded && !COT_Exploded) 
				{
						Instantiate (explosion, m_transform.position, m_transform.rotation);
						Instantiate (deathZone, m_transform.position, m_transform.rotation);
						Instantiate (explosionDecal, m_transform.position + new Vector3(0, 0.8f, 0), Quaternion.Euler (Vector3.up));
						// The shell keeps flying during the 1.5 s before it is removed.
						Destroy (gameObject, 1.5f);
						COT_Exploded = true;
				}
		}

}
