/*
 * Draws the in-mission IMGUI: a menu button that opens a pause panel with return, restart, home
 * and exit buttons, and, once the mission ends, a victory or defeat image with a confirm button
 * that grows into view. The class reads missionFinished, missionStatus, thisMissionNum and
 * isFinalMission from MissionPlayManager_TR. Home and exit only raise signal ints, which Update
 * acts on, and Update also pauses or resumes the game through Time.timeScale according to menuOn.
 * Restart and confirm call LoadMissionScene directly, which maps a number to a scene name.
 */
using UnityEngine;
using System.Diagnostics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MissionClientManager_TR : MonoBehaviour {
	// Game client UI manager

	// Button statuses
	public bool menuOn;
		
	// Touch signals
	private int signal_MoveToMainMenu;
	/// <summary>
	/// Each signal is 1 while a request is pending; OnGUI sets it and Update clears it back to 0
	/// after acting.
	/// </summary>
	private int signal_Exit;
	
	// textures for UI
	public Texture image_Menu;
	public Texture image_MainTitle;
	public Texture image_ReturnButton;
	public Texture image_RestartButton;
	public Texture image_HomeButton;
	public Texture image_ExitButton;
	public Texture image_ConfirmButton;
	public Texture image_Victory;
	public Texture image_Defeat;

	// other managers
	private MissionPlayManager_TR missionPlayManager;

	// Size for Buttons
	private float menuButtonSize = Screen.width / 15; 
	/// <summary>
	/// The division is done on ints before the float is stored, so a 1000-pixel-wide screen gives
	/// 1000 / 7 = 142, not 142.86; menuButtonSize above truncates the same way.
	/// </summary>
	private float buttonSize = Screen.width / 7;

	// Styles for GUI
	private GUIStyle styleButton;

	// speical animation for confirm button
	private float confirmButtonEffect = 0;

	// initialize
	private void Awake(){
		// A GameObject named MissionPlayManager_TR with that component must exist in the scene,
		// since OnGUI reads it on every call.
		missionPlayManager = GameObject.Find ("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>();
		Init_GUI ();
		// Restart loads a scene while the open pause menu may have left timeScale at 0, so each
		// freshly loaded scene starts unpaused here.
		Time.timeScale = 1;
	}

	// style parameters for GUI
	private void Init_GUI(){
		// Setting style parameters
		styleButton = new GUIStyle();
		styleButton.richText = true;
		// The font scales with screen height, e.g. 1080 / 45 = 24.
		styleButton.fontSize = Screen.height / 45;
		styleButton.normal.textColor = Color.white;
		styleButton.fontStyle = FontStyle.Bold;
	}
	private void OnGUI(){
		// if mission didn't finish
		if (!missionPlayManager.missionFinished) {
			// if menu button is not clicked
			if (!menuOn) {
				// draw menu button
				if (GUI.Button (new Rect (Screen.width * 14 / 15 - menuButtonSize * 0.5f, Screen.height / 30, menuButtonSize * 2, menuButtonSize), image_Menu, styleButton)) {
					// On its next pass Update sees menuOn and sets timeScale to 0, pausing the
					// mission while the panel shows.
					menuOn = true;
				}
			} else {
				GUI.DrawTexture (new Rect (Screen.width * 0.5f - buttonSize * 0.65f, Screen.height * 0.045f, buttonSize * 1.3f, buttonSize * 1.3f), image_MainTitle);

				// The panel buttons are 1.5 by 0.75 buttonSize, centred horizontally and stacked
				// at 0.22, 0.37, 0.52 and 0.67 of screen height.
				if (GUI.Button (new Rect (Screen.width * 0.5f - buttonSize * 0.75f, Screen.height * 0.22f, buttonSize * 1.5f, buttonSize * 0.75f), image_ReturnButton, styleButton)) {
					// Update would also restore timeScale once menuOn is false; setting it here
					// resumes time immediately.
					Time.timeScale = 1;
					menuOn = false;
				}

				if (GUI.Button (new Rect (Screen.width * 0.5f - buttonSize * 0.75f, Screen.height * 0.37f, buttonSize * 1.5f, buttonSize * 0.75f), image_RestartButton, styleButton)) {
					// Reloads the current mission scene; Awake in the new scene puts timeScale
					// back to 1.
					LoadMissionScene (missionPlayManager.thisMissionNum);
				}

				if (GUI.Button (new Rect (Screen.width * 0.5f - buttonSize * 0.75f, Screen.height * 0.52f, buttonSize * 1.5f, buttonSize * 0.75f), image_HomeButton, styleButton)) {
					menuOn = false;
					// The scene switch is left to Update, which resets timeScale before loading
					// MainMenu_TR.
					signal_MoveToMainMenu = 1;
				}

				// The button shows on Android and in the Windows editor, but Update kills the
				// process only on Android outside the editor, so in the editor a press just clears
				// the signal.
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor) {
					// exit button is used only on Platform
					if (GUI.Button (new Rect (Screen.width * 0.5f - buttonSize * 0.75f, Screen.height * 0.67f, buttonSize * 1.5f, buttonSize * 0.75f), image_ExitButton, styleButton)) {
						signal_Exit = 1;
					}
				}
			}	
			// if mission finished
		}else{
			// draw victory or defeat image
			if(missionPlayManager.missionStatus == 1){
				// A missionStatus of 1 shows victory; every other value shows the defeat image.
				GUI.DrawTexture(new Rect(Screen.width * 0.5f - buttonSize * 1.5f, Screen.height * 0.1f, buttonSize * 3, buttonSize * 3), image_Victory);
			}else{
				GUI.DrawTexture(new Rect(Screen.width * 0.5f - buttonSize * 1.5f, Screen.height * 0.1f, buttonSize * 3, buttonSize * 3), image_Defeat);
			}

			// effect for confirm button, grown once a frame on its repaint
			if(confirmButtonEffect < 1 && Event.current.type == EventType.Repaint){
				// Counting only Repaint events adds one step per frame: at 60 fps each step is
				// about 0.042, so the button reaches full size in roughly 0.4 seconds, and the
				// last step can take it a little past 1. Time.deltaTime is scaled, so the button
				// does not grow while timeScale is 0.
				confirmButtonEffect += Time.deltaTime * 2.5f;
			}

			// draw confirm button
			if (GUI.Button (new Rect (Screen.width * 0.5f - buttonSize * 0.5f * confirmButtonEffect, Screen.height * 0.7f, buttonSize * confirmButtonEffect, buttonSize * confirmButtonEffect), image_ConfirmButton, styleButton)) {
				// if mission success
				if(missionPlayManager.missionStatus == 1){
					//  if this mission is final, go to Ending
					if(missionPlayManager.isFinalMission){	
						// isFinalMission is checked before the next number, so the last mission
						// sends -1 and loads the ending scene.
						LoadMissionScene(-1);
					}else{
						// For example, thisMissionNum 3 loads scene 4, Mission_04_TR; a result
						// above 15 matches no branch in LoadMissionScene and nothing loads.
						LoadMissionScene(missionPlayManager.thisMissionNum + 1);
					}
				}
				// if fail, back to main menu
				if(missionPlayManager.missionStatus == -1){
					// Only -1 counts as failure; with any status other than 1 or -1 the press does
					// nothing.
					LoadMissionScene(0);
				}
	 		}					
		}
	}

	// load mission scene by num
	public void LoadMissionScene(int sceneNum){
		// -1 is the ending, 0 the main menu and 1 to 15 the numbered mission scenes; each check
		// stands alone, and any other value loads nothing.
		if(sceneNum == -1){
			SceneManager.LoadScene("MissionEnding_TR");
		}
		if(sceneNum == 0){
			SceneManager.LoadScene("MainMenu_TR");
		}
		if(sceneNum == 1){
			SceneManager.LoadScene("Mission_01_TR");
		}
		if(sceneNum == 2){
			SceneManager.LoadScene("Mission_02_TR");
		}
		if(sceneNum == 3){
			SceneManager.LoadScene("Mission_03_TR");
		}
		if(sceneNum == 4){
			SceneManager.LoadScene("Mission_04_TR");
		}
		if(sceneNum == 5){
			SceneManager.LoadScene("Mission_05_TR");
		}
		if(sceneNum == 6){
			SceneManager.LoadScene("Mission_06_TR");
		}
		if(sceneNum == 7){
			SceneManager.LoadScene("Mission_07_TR");
		}
		if(sceneNum == 8){
			SceneManager.LoadScene("Mission_08_TR");
		}
		if(sceneNum == 9){
			SceneManager.LoadScene("Mission_09_TR");
		}
		if(sceneNum == 10){
			SceneManager.LoadScene("Mission_10_TR");
		}
		if(sceneNum == 11){
			SceneManager.LoadScene("Mission_11_TR");
		}
		if(sceneNum == 12){
			SceneManager.LoadScene("Mission_12_TR");
		}
		if(sceneNum == 13){
			SceneManager.LoadScene("Mission_13_TR");
		}
		if(sceneNum == 14){
			SceneManager.LoadScene("Mission_14_TR");
		}
		if(sceneNum == 15){
			SceneManager.LoadScene("Mission_15_TR");
		}
	}

	// check signals every frame
	private void Update(){
		// Checked first so timeScale is back at 1 before leaving, since timeScale is global and
		// would otherwise carry a paused clock into the main menu.
		if (signal_MoveToMainMenu == 1) {
			Time.timeScale = 1;
			SceneManager.LoadScene ("MainMenu_TR");
			// Cleared so the load is requested only once.
			signal_MoveToMainMenu = 0;
		}
		if (menuOn) {
			// Reapplied every frame for as long as the panel is open.
			Time.timeScale = 0;	
		}else{
			if(Time.timeScale != 1){
				Time.timeScale = 1;
			}
		}
		// it exit signaled
		if (signal_Exit == 1) {
			// Cleared before the platform check so that a press which does not quit is not retried
			// every frame.
			signal_Exit = 0;
			// quit application on Platform
			if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
				Process win = Process.GetCurrentProcess();
				// Ends the app at once by killing its own process.
				win.Kill();
			}
		}
	}
}
