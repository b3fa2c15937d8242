using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out player units as targets by index. An index once handed out keeps pointing at the same
/// unit, and index 0 is never a unit, because a caller reads 0 as "no target yet".
/// </summary>
public class CombatManager_TR : MonoBehaviour {

	public List<Transform> transform_Player = new List<Transform> { null };

	/// <summary>
	/// Picks one live player unit at random and returns its index, or 0 when there is none.
	/// </summary>
	public int Find_MyArtilleryTarget_Enemy () {
		GameObject[] players = GameObject.FindGameObjectsWithTag ("Player");
		if (players.Length == 0) {
			return 0;
		}

		Transform target = players [Random.Range (0, players.Length)].transform;
		if (!transform_Player.Contains (target)) {
			transform_Player.Add (target);
		}
		return transform_Player.IndexOf (target);
	}
}
