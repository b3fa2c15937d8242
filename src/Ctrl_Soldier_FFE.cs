using UnityEngine;

/// <summary>
/// A soldier's state, read by SoldierAnimator_FFE. Status 0 to 9 while alive, 10 to 14 once dead.
/// </summary>
public class Ctrl_Soldier_FFE : MonoBehaviour {

	public int signal_IsLive = 1;
	public int signal_SoldierStatus;
}
