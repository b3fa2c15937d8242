using UnityEngine;

/// <summary>
/// A front observer's state, read by FOAnimator_FFE. Status 0 to 9 while alive, 10 to 14 once dead.
/// </summary>
public class Ctrl_FrontObserver_FFE : MonoBehaviour {

	public int signal_IsLive = 1;
	public int signal_SoldierStatus;
}
