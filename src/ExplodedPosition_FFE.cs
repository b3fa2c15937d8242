/*
 * Marks an explosion point with a texture drawn over its screen position while the operation
 * manager reports part 2, and removes itself 60 seconds after waking. Each GUI pass projects the
 * position through Camera.main and skips it when it lies behind the MissionView_FFE transform. It
 * draws only when the whole icon fits on screen.
 */
using UnityEngine;

public class ExplodedPosition_FFE : MonoBehaviour {

	private OperationManager_FFE opsManager;
	private Transform pos_View;

	public Texture image_ExplodedPosition;
	
	private string str_TargetPositionFlag = "#";
	/// <summary>
	/// Icon edge: a twentieth of the screen height, 54 pixels at 1080.
	/// </summary>
	private int size_TI = Screen.height / 20;
	
	void Awake () {
		opsManager = GameObject.Find ("OperationManager_FFE").GetComponent <OperationManager_FFE> ();
		pos_View = GameObject.Find ("MissionView_FFE").GetComponent <Transform> ();

		Destroy (gameObject, 60.0f);
	}
	
	void OnGUI () {
		if (opsManager.selectedPart == 2) {
			
			GUIStyle styleTANK = new GUIStyle ();
			styleTANK.richText = true;
			styleTANK.fontSize = Screen.height / 45;
			styleTANK.normal.textColor = Color.green;
			
			GUIContent contentTANK = new GUIContent(str_TargetPositionFlag);
			
			Vector2 sizeTANK = styleTANK.CalcSize (contentTANK);
			
			Vector3 pos = Camera.main.WorldToScreenPoint (transform.position);
			
			Vector3 viewTank = pos_View.position - transform.position;
			
			// The dot of view-minus-object with the view's forward is at most zero only for points
			// at or ahead of the view plane.
			if (Vector3.Dot (viewTank, pos_View.forward) <= 0) {

				if (pos.x >= size_TI * 0.5f && pos.x <= Screen.width - size_TI * 0.5f && pos.y >= size_TI * 0.5f && pos.y <= Screen.height - size_TI * 0.5f) {
					
					// GUI y grows downward, so the projected y is flipped with Screen.height -
					// pos.y before the icon is centred on it.
					GUI.DrawTexture (new Rect(pos.x - size_TI * 0.5f, Screen.height - pos.y - size_TI * 0.5f, size_TI, size_TI), image_ExplodedPosition, ScaleMode.StretchToFill, true, 0);
					
					if (opsManager.selectedPart == 1) {
						GUI.Label(new Rect(pos.x - sizeTANK.x * 0.5f, Screen.height - pos.y, size_TI, size_TI), ((int)Vector3.Distance (pos_View.position, transform.position) * 0.1).ToString(), styleTANK);
					}
				}
			}
		}
	}
	
}
