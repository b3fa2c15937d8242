/*
 * Maps a mission number and a campaign flag to a scene name and loads that scene by name.
 * isItalyMission 0 selects Mission_01_FFE to Mission_15_FFE; any other value selects
 * Mission_Italy_01_FFE to Mission_Italy_06_FFE. A number outside the campaign's range loads
 * nothing. LoadScene finds a scene by name only if it is in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionSceneLoader_FFE : MonoBehaviour {

	public void LoadMissionScene (int sceneNum, int isItalyMission) {
		
		// Example: (7, 0) loads Mission_07_FFE and (3, 1) loads Mission_Italy_03_FFE; numbers
		// below 10 map to zero-padded names.
		if (isItalyMission == 0) {
			if (sceneNum == 1) {
				SceneManager.LoadScene ("Mission_01_FFE");
			}
			if (sceneNum == 2) {
				SceneManager.LoadScene ("Mission_02_FFE");
			}
			if (sceneNum == 3) {
				SceneManager.LoadScene ("Mission_03_FFE");
			}
			if (sceneNum == 4) {
				SceneManager.LoadScene ("Mission_04_FFE");
			}
			if (sceneNum == 5) {
				SceneManager.LoadScene ("Mission_05_FFE");
			}
			if (sceneNum == 6) {
				SceneManager.LoadScene ("Mission_06_FFE");
			}
			if (sceneNum == 7) {
				SceneManager.LoadScene ("Mission_07_FFE");
			}
			if (sceneNum == 8) {
				SceneManager.LoadScene ("Mission_08_FFE");
			}
			if (sceneNum == 9) {
				SceneManager.LoadScene ("Mission_09_FFE");
			}
			if (sceneNum == 10) {
				SceneManager.LoadScene ("Mission_10_FFE");
			}
			if (sceneNum == 11) {
				SceneManager.LoadScene ("Mission_11_FFE");
			}
			if (sceneNum == 12) {
				SceneManager.LoadScene ("Mission_12_FFE");
			}
			if (sceneNum == 13) {
				SceneManager.LoadScene ("Mission_13_FFE");
			}
			if (sceneNum == 14) {
				SceneManager.LoadScene ("Mission_14_FFE");
			}
			if (sceneNum == 15) {
				SceneManager.LoadScene ("Mission_15_FFE");
			}
		}
		
		
		//Italy Mission
		else {
			if (sceneNum == 1) {
				SceneManager.LoadScene ("Mission_Italy_01_FFE");
			}
			if (sceneNum == 2) {
				SceneManager.LoadScene ("Mission_Italy_02_FFE");
			}
			if (sceneNum == 3) {
				SceneManager.LoadScene ("Mission_Italy_03_FFE");
			}
			if (sceneNum == 4) {
				SceneManager.LoadScene ("Mission_Italy_04_FFE");
			}
			if (sceneNum == 5) {
				SceneManager.LoadScene ("Mission_Italy_05_FFE");
			}
			if (sceneNum == 6) {
				SceneManager.LoadScene ("Mission_Italy_06_FFE");
			}
		}
		
	}

}
