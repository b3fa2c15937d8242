using UnityEngine;

/// <summary>
/// The tank that carries a RocketLauncher_TR.
/// </summary>
public class Ctrl_Tank_TR : MonoBehaviour {

}
