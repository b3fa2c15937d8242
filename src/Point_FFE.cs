/*
 * Every frame eases this point's height toward ground tagged Land, found by two downward rays 1.5
 * units ahead and behind. Its x, z and rotation are kept.
 */
using UnityEngine;

public class Point_FFE : MonoBehaviour {
	

	private Vector3 landPosition = new Vector3();
	
	void Update () {
		RaycastHit landRaycastHit1;
		
		// The rear ray is tried only if the front one hits nothing. A first hit that is not Land
		// leaves the point where it is for this frame.
		if ((Physics.Raycast (transform.TransformPoint (Vector3.forward * 1.5f + Vector3.up * 350.0f), transform.up * -1, out landRaycastHit1, 1500.0f) || Physics.Raycast (transform.TransformPoint (Vector3.forward * -1.5f + Vector3.up * 350.0f), transform.up * -1, out landRaycastHit1, 1500.0f)) && landRaycastHit1.collider.gameObject.CompareTag ("Land")) {
			landPosition.x = transform.position.x;
			landPosition.y = landRaycastHit1.point.y;
			landPosition.z = transform.position.z;
			
			// The factor deltaTime*5 closes about 8% of the gap per frame at 60 fps.
			transform.position =  Vector3.Lerp (transform.position, landPosition, Time.deltaTime * 5.0f);
			
		}
		
	}
}
