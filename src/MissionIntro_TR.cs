/*
 * Picks a mission's introduction text once at wake-up, from MissionPlayManager_TR's
 * thisMissionNum. While the mission is running and the pause menu in MissionClientManager_TR is
 * closed, OnGUI wraps that text in a GUIContent and measures its pixel size with a white bold
 * style.
 */
using UnityEngine;

public class MissionIntro_TR : MonoBehaviour {
	// Mission introductions
	
	string str_MissionIntro;

	/// <summary>
	/// One label per mission number from 1 to 15, chosen by Init_MissionInfo.
	/// </summary>
	private string str_Mission_01 = "Mission 1";
	private string str_Mission_02 = "Mission 2";
	private string str_Mission_03 = "Mission 3";
	private string str_Mission_04 = "Mission 4";
	private string str_Mission_05 = "Mission 5";
	private string str_Mission_06 = "Mission 6";
	private string str_Mission_07 = "Mission 7";
	private string str_Mission_08 = "Mission 8";
	private string str_Mission_09 = "Mission 9";
	private string str_Mission_10 = "Mission 10";
	private string str_Mission_11 = "Mission 11";
	private string str_Mission_12 = "Mission 12";
	private string str_Mission_13 = "Mission 13";
	private string str_Mission_14 = "Mission 14";
	private string str_Mission_15 = "Mission 15";

	// Managers
	private MissionPlayManager_TR missionPlay;
	/// <summary>
	/// Looked up only so OnGUI can read menuOn.
	/// </summary>
	private MissionClientManager_TR missionClient;

	// about GUI
	private GUIStyle styleInfo;
	private GUIContent contentInfo;
	/// <summary>
	/// Pixel width and height of str_MissionIntro as laid out in styleInfo, refreshed by OnGUI.
	/// </summary>
	private Vector2 sizeInfo;

	// sizes for gui
	private float infoSize = Screen.height / 10; 
	/// <summary>
	/// Screen size captured when the component is created.
	/// </summary>
	private float screenWidth = Screen.width;
	private float screenHeight = Screen.height;

	/// <summary>
	/// Both objects must exist under these exact names, and the lookups must run before
	/// Init_MissionInfo because it reads thisMissionNum.
	/// </summary>
	private void Awake(){
		missionPlay = GameObject.Find ("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>();
		missionClient = GameObject.Find ("MissionClientManager_TR").GetComponent<MissionClientManager_TR>();
		Init_MissionInfo ();
		Init_GUI ();
	}

	// set string of mission intro
	private void Init_MissionInfo(){
		// Each number has its own check, and a thisMissionNum outside 1 to 15 leaves
		// str_MissionIntro unassigned, so it stays null.
		if (missionPlay.thisMissionNum == 1) {
			str_MissionIntro = str_Mission_01;
		}
		if (missionPlay.thisMissionNum == 2) {
			str_MissionIntro = str_Mission_02;
		}
		if (missionPlay.thisMissionNum == 3) {
			str_MissionIntro = str_Mission_03;
		}
		if (missionPlay.thisMissionNum == 4) {
			str_MissionIntro = str_Mission_04;
		}
		if (missionPlay.thisMissionNum == 5) {
			str_MissionIntro = str_Mission_05;
		}
		if (missionPlay.thisMissionNum == 6) {
			str_MissionIntro = str_Mission_06;
		}
		if (missionPlay.thisMissionNum == 7) {
			str_MissionIntro = str_Mission_07;
		}
		if (missionPlay.thisMissionNum == 8) {
			str_MissionIntro = str_Mission_08;
		}
		if (missionPlay.thisMissionNum == 9) {
			str_MissionIntro = str_Mission_09;
		}
		if (missionPlay.thisMissionNum == 10) {
			str_MissionIntro = str_Mission_10;
		}
		if (missionPlay.thisMissionNum == 11) {
			str_MissionIntro = str_Mission_11;
		}
		if (missionPlay.thisMissionNum == 12) {
			str_MissionIntro = str_Mission_12;
		}
		if (missionPlay.thisMissionNum == 13) {
			str_MissionIntro = str_Mission_13;
		}
		if (missionPlay.thisMissionNum == 14) {
			str_MissionIntro = str_Mission_14;
		}
		if (missionPlay.thisMissionNum == 15) {
			str_MissionIntro = str_Mission_15;
		}
	}

	// Set GUIStyle while Build
	private void Init_GUI(){
		// Setting style parameters
		styleInfo = new GUIStyle();
		styleInfo.richText = true;
		// Integer division, e.g. 1080 / 40 = 27.
		styleInfo.fontSize = Screen.height / 40;
		styleInfo.normal.textColor = Color.white;
		styleInfo.fontStyle = FontStyle.Bold;
	}
	
	private void OnGUI(){
		// if it not finished, end menu not opened. Measure mission intro
		if (!missionPlay.missionFinished && !missionClient.menuOn) {
			// Rebuilt on every GUI event, both layout and repaint; once the mission finishes or
			// the menu opens, measuring stops and the last size is kept.
			contentInfo = new GUIContent (str_MissionIntro);
			sizeInfo = styleInfo.CalcSize(contentInfo);
		}
	}
}
