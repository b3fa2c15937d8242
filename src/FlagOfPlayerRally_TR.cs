/*
 * Shows a spinning rally flag for one of four companies and labels it on screen. Start pushes the
 * flag 55000 units away on x and z. Update then glides it onto its company's rally point once
 * MissionPlayManager_TR marks that point as indicated. OnGUI draws a pulsing name-and-distance
 * label with the company image, but only when the flag is in front of the view and well inside the
 * screen edges.
 */
using UnityEngine;

public class FlagOfPlayerRally_TR : MonoBehaviour
{
		/// <summary>
		/// Only the values 1 to 4 match a rally point. Any other value leaves the flag where Start
		/// put it.
		/// </summary>
		public int 						companyAffilated;
		public Texture 					image_CompanyArea;
	
		private Transform 				m_transform;
		private Transform 				pos_View;
		private MissionClientManager_TR missionClient;
		private MissionPlayManager_TR 	missionPlay;
	
		public string					str_Area = string.Empty;
		/// <summary>
		/// Label box size, 20% of the screen height, fixed when the component is created. At 1080
		/// px this is 216.
		/// </summary>
		private float 					size_TI = Screen.height * 0.2f;
		private float 					alphaArea = 1.0f;
		private GUIStyle 				styleInfo;
		private GUIContent				contentInfo;
		private Vector2 				sizeInfo;

		void Start()
		{
				m_transform 			= transform;
				pos_View 				= GameObject.Find ("MissionView_TR").GetComponent <Transform> ();
				missionClient 			= GameObject.Find ("MissionClientManager_TR").GetComponent <MissionClientManager_TR> ();
				missionPlay 			= GameObject.Find ("MissionPlayManager_TR").GetComponent <MissionPlayManager_TR> ();
				// Keeps the flag far from play until its rally point is indicated.
				m_transform.position   += new Vector3 (-55000, 0, -55000);
				Init_GUI();
		}
	
		void Init_GUI()
		{
				styleInfo				= new GUIStyle ();
				styleInfo.richText 	 	= true;
				styleInfo.fontSize 		= Screen.height / 65;
				styleInfo.fontStyle 	= FontStyle.Bold;
				// The text size is measured once from str_Area at Start. Changes to str_Area made
				// later are not re-measured for centring.
				contentInfo 			= new GUIContent (str_Area);
				sizeInfo 				= styleInfo.CalcSize (contentInfo);
		}

		void OnGUI()
		{
				// Nothing is drawn while the menu is open or after the mission ends.
				if (!missionClient.menuOn && !missionPlay.missionFinished) 
				{
						styleInfo.normal.textColor = new Color(255, 255, 255, alphaArea);
						// Pulses the label: alpha falls by 0.7 per second from 1.0 and jumps back
						// once it reaches 0.3, a cycle of about one second, stepped once a frame on
						// its repaint.
						if (Event.current.type == EventType.Repaint)
						{
								if (alphaArea > 0.3f)
										alphaArea -= Time.deltaTime * 0.7f;
								else
										alphaArea = 1.0f;
						}
						Vector3 pos_Camera = Camera.main.WorldToScreenPoint (m_transform.position);
						Vector3 direction = pos_View.position - m_transform.position;
						// direction runs from the flag to the view. A dot product of zero or less
						// puts the flag in front of the view, so a flag behind the view gets no
						// label, even though WorldToScreenPoint still returns a point for it.
						if (Vector3.Dot (direction, pos_View.forward) <= 0) 
						{
								// Requires a margin of half the box on each edge. At 1080 px
								// height this is 108 px.
								if (pos_Camera.x >= size_TI * 0.5f && pos_Camera.x <= Screen.width - size_TI * 0.5f &&
										pos_Camera.y >= size_TI * 0.5f && pos_Camera.y <= Screen.height - size_TI * 0.5f) 
								{
										// Screen y is flipped for GUI coordinates, which start at
										// the top. The distance is truncated to whole metres.
										GUI.Label (new Rect (pos_Camera.x - sizeInfo.x * 0.5f, Screen.height - pos_Camera.y - size_TI * 0.5f, size_TI, size_TI), 
												str_Area + ": " + ((int)Vector3.Distance (transform.position, pos_View.position)).ToString () + "m", styleInfo);
										GUI.Label (new Rect (pos_Camera.x - sizeInfo.x * 0.25f, Screen.height - pos_Camera.y - size_TI * 0.25f, size_TI * 0.5f, size_TI * 0.5f),
												image_CompanyArea, styleInfo);
								}
						}
				}
		}
	
		void Update()
		{
				// A lerp factor of 55·Δt is about 0.92 at 60 fps, so the flag reaches its point
				// within a few frames.
				if (companyAffilated == 1 && missionPlay.rallyPointIsIndicated_1stCompany) {
						transform.position = Vector3.Lerp (transform.position, missionPlay.point_PlayerRally_1stCompany, Time.deltaTime * 55.0f);
				}
				if (companyAffilated == 2 && missionPlay.rallyPointIsIndicated_2ndCompany) {
						transform.position = Vector3.Lerp (transform.position, missionPlay.point_PlayerRally_2ndCompany, Time.deltaTime * 55.0f);
				}
				if (companyAffilated == 3 && missionPlay.rallyPointIsIndicated_3rdCompany) {
						transform.position = Vector3.Lerp (transform.position, missionPlay.point_PlayerRally_3rdCompany, Time.deltaTime * 55.0f);
				}
				if (companyAffilated == 4 && missionPlay.rallyPointIsIndicated_4thCompany) {
						transform.position = Vector3.Lerp (transform.position, missionPlay.point_PlayerRally_4thCompany, Time.deltaTime * 55.0f);
				}
				// Spins the flag at 50 degrees per second around the world-up axis.
				transform.Rotate (0.0f, Time.deltaTime * 50.0f, 0.0f);
		}

}
