using UnityEngine;

/// <summary>
/// The main menu's state, read by the menu camera and the title music.
/// </summary>
public class MainClientUI_FFE : MonoBehaviour {

	public int mainClient; //0: Title; 1: Mission Selection; 2: Italy Mission Selection
	public int signal_HideClientImages;
	public bool soundOn = true;
}
