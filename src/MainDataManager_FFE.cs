/*
 * Keeps the player's mission progress in a single instance that survives scene loads: one counter
 * for the main campaign and one for the Italy missions. The first instance to wake marks itself
 * persistent and reads both counters from playerInfo.dat in the persistent data folder; any later
 * copy destroys itself. Save writes both counters as JSON to that file. Update turns a 0 counter
 * back into 1.
 */
using UnityEngine;
using System.IO;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainDataManager_FFE : MonoBehaviour {

	public static MainDataManager_FFE mainDataManager;
	public int currentMissionNum = 1;
	public int currentMissionItalyNum = 1;
	public int nowPlayingItaly;
	
	
	void Awake () {
		// Only the first instance loads. A duplicate arriving with a new scene is removed, so the
		// stored counters are not reset.
		if (mainDataManager == null) {
			DontDestroyOnLoad (gameObject);
			mainDataManager = this;
			Load (0);
			Load (1);
		} 
		else if (mainDataManager != this) {
			Destroy (gameObject);
		}
	}
	
	public void Save (int isItalyMission) {
		MissionData data = new MissionData();
		data.missionNumInfo = currentMissionNum;
		data.missionItalyNumInfo = currentMissionItalyNum;
		// Both counters go into one JSON object, which overwrites the whole file.
		File.WriteAllText (Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson (data));
	}
	
	public void Load (int isItalyMission) {
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) {
			MissionData data = null;
			// A file that JsonUtility cannot parse throws ArgumentException, which is caught,
			// leaving data null and the counters unchanged.
			try {
				data = JsonUtility.FromJson<MissionData> (File.ReadAllText (Application.persistentDataPath + "/playerInfo.dat"));
			}
			catch (System.ArgumentException) {
			}

			if (data != null) {
				// 0 selects the main-campaign counter; any other value selects the Italy counter.
				if (isItalyMission == 0) {
					currentMissionNum = data.missionNumInfo;
				} 
				else {
					currentMissionItalyNum = data.missionItalyNumInfo;
				}
			}
		}
	}
	

		
	void Update () {
		// A 0 can come from a JSON file lacking a field, since missing ints stay 0. It is
		// corrected to mission 1 on the next frame.
		if (currentMissionNum == 0) {
			currentMissionNum = 1;
		}
		if (currentMissionItalyNum == 0) {
			currentMissionItalyNum = 1;
		}
	}



}

/// <summary>
/// Serializable with public int fields so JsonUtility can write and read it.
/// </summary>
[System.Serializable]
class MissionData {
	public int missionNumInfo;
	public int missionItalyNumInfo;

}
