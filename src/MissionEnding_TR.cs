using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionEnding_TR : MonoBehaviour {
	// Auto go to main menu when idle

	private float timeEnding = 0;
	/// <summary>
	/// The first return happens after 10 seconds; the 60 matters only if this object survives the
	/// load.
	/// </summary>
	private float waitEnding = 10;
	
	private void Update () {
		timeEnding += Time.deltaTime;

		// go back main menu
		if (timeEnding > waitEnding) {
			timeEnding = 0;
			waitEnding = 60;
			SceneManager.LoadScene ("MainMenu_TR");
		}
	}
}
