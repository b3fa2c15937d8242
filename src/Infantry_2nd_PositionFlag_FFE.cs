/*
 * Shows a flag for the second infantry company. While the operation manager reports part 1 or 2,
 * it draws a "2nd C." caption and an icon over the flag's screen position: image_Flag in part 1,
 * image_2ndInfantryFlag in part 2. Once the manager marks this company allocated, each Update
 * moves the flag to the chosen x and z. AttachToLand then eases its height toward the ground
 * below. Drawing is skipped when the flag is behind the MissionView_FFE transform or its icon
 * would cross a screen edge.
 */
using UnityEngine;

public class Infantry_2nd_PositionFlag_FFE : MonoBehaviour {

	private OperationManager_FFE opsManager;
	private Transform pos_View;

	public Texture image_2ndInfantryFlag;
	public Texture image_Flag;
	
	/// <summary>
	/// Reused every frame to hold the target point on the ground.
	/// </summary>
	private Vector3 landPosition = new Vector3();
	
	private string str_TargetPositionFlag = "#XXXX";
	private int size_TI = Screen.height / 20;
	
	void Awake () {
		opsManager = GameObject.Find ("OperationManager_FFE").GetComponent <OperationManager_FFE> ();
		pos_View = GameObject.Find ("MissionView_FFE").GetComponent <Transform> ();
	}
	
	void AttachToLand () {
		RaycastHit landRaycastHit1;
		
		// Both rays start 350 units above the flag, 1.5 ahead and 1.5 behind. The rear ray is cast
		// only when the front one hits nothing. A first hit not tagged Land fails the test and
		// leaves the height unchanged this frame.
		if ((Physics.Raycast (transform.TransformPoint (Vector3.forward * 1.5f + Vector3.up * 350.0f), transform.up * -1, out landRaycastHit1, 1500.0f) || Physics.Raycast (transform.TransformPoint (Vector3.forward * -1.5f + Vector3.up * 350.0f), transform.up * -1, out landRaycastHit1, 1500.0f)) && landRaycastHit1.collider.gameObject.CompareTag ("Land")) {
			
			landPosition.x = transform.position.x;
			
			landPosition.y = landRaycastHit1.point.y;
			
			landPosition.z = transform.position.z;
			
			// Lerp factor deltaTime*5: about 0.083 at 60 fps, so roughly 8% of the gap is closed
			// per frame. Frames of 0.2 s or longer give a factor of 1 and the flag lands at once.
			transform.position =  Vector3.Lerp (transform.position, landPosition, Time.deltaTime * 5.0f);
			
		}
	}
	
	void OnGUI () {
		if (opsManager.selectedPart == 1 || opsManager.selectedPart == 2) {
			
			GUIStyle styleTANK = new GUIStyle ();
			styleTANK.richText = true;
			styleTANK.fontSize = Screen.height / 45;
			styleTANK.fontStyle = FontStyle.Bold;
			styleTANK.normal.textColor = Color.green;
			
			GUIContent contentTANK = new GUIContent(str_TargetPositionFlag);
			
			Vector2 sizeTANK = styleTANK.CalcSize (contentTANK);
			
			Vector3 pos = Camera.main.WorldToScreenPoint (transform.position);
			
			Vector3 viewTank = pos_View.position - transform.position;
			
			if (Vector3.Dot (viewTank, pos_View.forward) <= 0) {
				
				// The projected centre must stay half an icon, 27 pixels at 1080 height, from each
				// screen edge.
				if (pos.x >= size_TI * 0.5f && pos.x <= Screen.width - size_TI * 0.5f && pos.y >= size_TI * 0.5f && pos.y <= Screen.height - size_TI * 0.5f) {
					// The caption is raised 0.8 of an icon above the centre and shifted left by
					// half the measured width of str_TargetPositionFlag.
					GUI.Label(new Rect(pos.x - sizeTANK.x * 0.5f, Screen.height - pos.y - size_TI * 0.8f, size_TI, size_TI), "2nd C.", styleTANK);
					if (opsManager.selectedPart == 1) {
						GUI.DrawTexture (new Rect(pos.x - size_TI * 0.5f, Screen.height - pos.y - size_TI * 0.5f, size_TI, size_TI), image_Flag, ScaleMode.StretchToFill, true, 0);
					}
					if (opsManager.selectedPart == 2) {
						GUI.DrawTexture (new Rect(pos.x - size_TI * 0.5f, Screen.height - pos.y - size_TI * 0.5f, size_TI, size_TI), image_2ndInfantryFlag, ScaleMode.StretchToFill, true, 0);
					}
				}
			}
		}
	}
	
	void Update () {
		if (opsManager.signal_2ndInfantryAllocated == 1) {
			// Once the company is allocated, the flag is moved over its position every frame and
			// keeps its height, which AttachToLand eases onto the ground.
			transform.position = new Vector3 (opsManager.selected2ndInfantryPosition.x, transform.position.y, opsManager.selected2ndInfantryPosition.z);
		}
		
		// Runs after the x/z update, so the rays are cast at the flag's new position.
		AttachToLand ();
	}
}
