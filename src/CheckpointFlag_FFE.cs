/*
 * Draws a checkpoint icon with a green caption over this object while the operation manager
 * reports part 1 or 2. The caption is "#" plus the checkpoint count read from the manager when
 * this flag woke. Since the count is copied once in Awake, later changes to the manager's counter
 * do not relabel existing flags. Drawing uses the same in-front-of-view and on-screen tests as the
 * other markers.
 */
using UnityEngine;

public class CheckpointFlag_FFE : MonoBehaviour {

	private OperationManager_FFE opsManager;
	private Transform pos_View;

	public Texture image_CheckpointFlag;
	
	private int numCheckpoint;
	private string str_CheckpointFlag = "#";
	/// <summary>
	/// Icon edge: a fifteenth of the screen height, 72 pixels on a 1080-pixel screen.
	/// </summary>
	private int size_TI = Screen.height / 15;
	
	void Awake () {
		opsManager = GameObject.Find ("OperationManager_FFE").GetComponent<OperationManager_FFE> ();
		pos_View = GameObject.Find ("MissionView_FFE").GetComponent <Transform> ();
		numCheckpoint = opsManager.count_CheckPoint;
		
	}
	
	void OnGUI () {
		// The style and the caption size are rebuilt on every GUI call.
		GUIStyle styleCheckpoint = new GUIStyle ();
		styleCheckpoint.richText = true;
		styleCheckpoint.fontSize = Screen.height / 35;
		styleCheckpoint.normal.textColor = Color.green;
		
		GUIContent contentCheckpoint = new GUIContent(str_CheckpointFlag);
		
		Vector2 sizeCheckpoint = styleCheckpoint.CalcSize (contentCheckpoint);
		
		if (opsManager.selectedPart == 1 || opsManager.selectedPart == 2) {
			Vector3 pos = Camera.main.WorldToScreenPoint (transform.position);
			
			Vector3 viewBA = pos_View.position - transform.position;
			
			if (Vector3.Dot (viewBA, pos_View.forward) <= 0) {
				if(pos.x >= size_TI * 0.5f && pos.x <= Screen.width - size_TI * 0.5f && pos.y >= size_TI * 0.5f && pos.y <= Screen.height - size_TI/2) { 	
					
					GUI.DrawTexture(new Rect(pos.x - size_TI * 0.5f, Screen.height - pos.y - size_TI * 0.5f, size_TI, size_TI), image_CheckpointFlag, ScaleMode.StretchToFill, true, 0);
					
					// The caption sits one full icon size above the projected point, half an icon
					// above the image's top edge, and is centred on the measured width of "#"
					// alone.
					GUI.Label(new Rect(pos.x - sizeCheckpoint.x * 0.5f, Screen.height - pos.y - size_TI, size_TI, size_TI), str_CheckpointFlag + numCheckpoint.ToString(), styleCheckpoint);
				}
			}
		}
	}
	
}
