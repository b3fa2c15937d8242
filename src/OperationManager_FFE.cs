using UnityEngine;

/// <summary>
/// The map state that the map markers read.
/// </summary>
public class OperationManager_FFE : MonoBehaviour {

	public int selectedPart;
	public int count_CheckPoint;

	public int signal_1stInfantryAllocated;
	public int signal_2ndInfantryAllocated;
	public Vector3 selected1stInfantryPosition;
	public Vector3 selected2ndInfantryPosition;
}
