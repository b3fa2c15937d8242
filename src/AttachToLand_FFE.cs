/*
 * Once, at Awake, drops the object onto ground tagged Land and tilts it so its forward axis points
 * along the surface normal. If the ray hits nothing, or hits something else first, the object
 * stays as placed.
 */
using UnityEngine;

public class AttachToLand_FFE : MonoBehaviour {

	void Awake () {

		Vector3 landPosition = new Vector3 ();
		RaycastHit landRaycastHit;
		
		// The ray starts 350 units above along local up, nudged 0.1 forward, and runs 1500 units
		// downward.
		if (Physics.Raycast (transform.TransformPoint (Vector3.forward * 0.1f + Vector3.up * 350.0f), transform.up * -1, out landRaycastHit, 1500.0f) && landRaycastHit.collider.gameObject.CompareTag ("Land")) {
			landPosition.x = transform.position.x;
			landPosition.y = landRaycastHit.point.y;
			landPosition.z = transform.position.z;
			
			transform.position =  landPosition;
			
			// Pre-multiplying turns the object in world space by the angle between its forward
			// axis and the normal.
			transform.rotation = Quaternion.FromToRotation (transform.forward, landRaycastHit.normal) * transform.rotation;
		}

	}

}
