/*
 * Draws an area marker, an image button with a red bold caption, over this object's screen
 * position while the shared OperationManager_FFE reports part 2. Awake finds the manager and the
 * MissionView_FFE transform by name and builds the caption style once. OnGUI then projects the
 * position through Camera.main on each GUI pass. It draws only when the object lies in front of
 * that view and the whole icon fits on screen.
 */
using UnityEngine;

public class AreaFlag_FFE : MonoBehaviour {

	public string str_Area = "";

	private OperationManager_FFE opsManager;
	private Transform pos_View;

	public Texture image_AreaFlag;
	
	private GUIStyle styleInfo;
	private GUIContent contentInfo;
	private Vector2 sizeInfo;
	
	/// <summary>
	/// Icon edge in pixels, a fifth of the screen height when the component is created: 216 on a
	/// 1080-pixel screen.
	/// </summary>
	private int size_TI = Screen.height / 5;
	
	void Awake () {
		opsManager = GameObject.Find ("OperationManager_FFE").GetComponent <OperationManager_FFE> ();
		pos_View = GameObject.Find ("MissionView_FFE").GetComponent <Transform> ();
		Init_GUI ();
	}
	
	void Init_GUI () {
		styleInfo = new GUIStyle ();
		styleInfo.richText = true;
		styleInfo.fontSize = Screen.height / 35;
		styleInfo.fontStyle = FontStyle.Bold;
		styleInfo.normal.textColor = Color.red;
		
		contentInfo = new GUIContent(str_Area);
		
		// Measured only here, so the caption is centred on str_Area as it was at Awake.
		sizeInfo = styleInfo.CalcSize (contentInfo);
	}
	
	void OnGUI () {
		if (opsManager.selectedPart == 2) {
			Vector3 pos = Camera.main.WorldToScreenPoint (transform.position);

			// The vector runs from the object to the view.
			Vector3 viewTank = pos_View.position - transform.position;

			// The dot with the view's forward is zero or negative only when the object is at or
			// ahead of the view's plane, so markers behind the view are skipped.
			if (Vector3.Dot (viewTank, pos_View.forward) <= 0) {
				
				// Keeps the icon centre at least half an icon from every edge: with size_TI 216 on
				// 1920x1080, x must lie within 108..1812.
				if (pos.x >= size_TI * 0.5f && pos.x <= Screen.width - size_TI * 0.5f && pos.y >= size_TI * 0.5f && pos.y <= Screen.height - size_TI * 0.5f) {
					
					// Screen points have their origin bottom-left and GUI rects top-left, hence
					// Screen.height - pos.y.
					GUI.Button (new Rect(pos.x - size_TI * 0.5f, Screen.height - pos.y - size_TI * 0.5f, size_TI, size_TI), image_AreaFlag, styleInfo);

					GUI.Label(new Rect(pos.x - sizeInfo.x * 0.5f, Screen.height - pos.y - size_TI * 0.5f, size_TI, size_TI), str_Area, styleInfo);

				}
			}
		}
	}

}
