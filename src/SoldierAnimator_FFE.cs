/*
 * Drives a soldier's Animator from a parent Ctrl_Soldier_FFE, or, when init_Affiliation is
 * nonzero, only plays a fixed starting clip. Awake picks the starting clip from init_Action. After
 * that, for affiliation 0, Update reads the soldier's live flag and status code every frame and
 * plays the matching infantry clip.
 */
using UnityEngine;

public class SoldierAnimator_FFE : MonoBehaviour {

	private Ctrl_Soldier_FFE soldier;
	private Animator animator;

	
	//Reset Action variable
	public int init_Affiliation = 0;
	/// <summary>
	/// Starting clip codes: 0 combat idle, 1 crouch idle, 7 to 14 the guard and death clips. Codes
	/// 2 to 6 and other values start no clip here. Note that 1 means crouch idle here, while the
	/// status code for it is 4.
	/// </summary>
	public int init_Action = 0;
	
	
	void Awake () {
		
		if (init_Affiliation == 0) {
			// Only affiliation 0 looks up a controller. For other values soldier stays null.
			soldier = gameObject.GetComponentInParent <Ctrl_Soldier_FFE> ();
		}

		animator = gameObject.GetComponent <Animator> ();
		
		if (init_Action == 0) {
			animator.Play ("Infantry_Combat_Idle");
		}
		if (init_Action == 1) {
			animator.Play ("Infantry_Crouch_Idle");
		}
		if (init_Action == 7) {
			animator.Play ("Infantry_Guard_Idle");
		}
		if (init_Action == 8) {
			animator.Play ("Infantry_Guard_Run");
		}
		if (init_Action == 9) {
			animator.Play ("Infantry_Guard_Walk");
		}
		if (init_Action == 10) {
			animator.Play ("Infantry_Death_A");
		}
		if (init_Action == 11) {
			animator.Play ("Infantry_Death_B");
		}
		if (init_Action == 12) {
			animator.Play ("Infantry_Death_C");
		}
		if (init_Action == 13) {
			animator.Play ("Infantry_Death_D");
		}
		if (init_Action == 14) {
			animator.Play ("Infantry_Death_E");
		}
		
	}
	
	void AnimatorActions () {
		
		// Alive: status 0 to 9 each select a combat, crouch or guard clip. Any other code plays
		// nothing, and the current clip continues.
		if (soldier.signal_IsLive == 1) {
			if (soldier.signal_SoldierStatus == 0) {
				animator.Play ("Infantry_Combat_Idle");
			}
			if (soldier.signal_SoldierStatus == 1) {
				animator.Play ("Infantry_Combat_Run");
			}
			if (soldier.signal_SoldierStatus == 2) {
				animator.Play ("Infantry_Combat_Shoot");
			}
			if (soldier.signal_SoldierStatus == 3) {
				animator.Play ("Infantry_Combat_Shoot_Burst");
			}
			
			if (soldier.signal_SoldierStatus == 4) {
				animator.Play ("Infantry_Crouch_Idle");
			}
			if (soldier.signal_SoldierStatus == 5) {
				animator.Play ("Infantry_Crouch_Shoot");
			}
			if (soldier.signal_SoldierStatus == 6) {
				animator.Play ("Infantry_Crouch_Shoot_Burst");
			}
			
			if (soldier.signal_SoldierStatus == 7) {
				animator.Play ("Infantry_Guard_Idle");
			}
			if (soldier.signal_SoldierStatus == 8) {
				animator.Play ("Infantry_Guard_Run");
			}
			if (soldier.signal_SoldierStatus == 9) {
				animator.Play ("Infantry_Guard_Walk");
			}
		}
		
		else {
			// Dead: status 10 to 14 select one of five death clips, the same codes init_Action
			// uses for them.
			if (soldier.signal_SoldierStatus == 10) {
				animator.Play ("Infantry_Death_A");
			}
			
			if (soldier.signal_SoldierStatus == 11) {
				animator.Play ("Infantry_Death_B");
			}
			
			if (soldier.signal_SoldierStatus == 12) {
				animator.Play ("Infantry_Death_C");
			}
			
			if (soldier.signal_SoldierStatus == 13) {
				animator.Play ("Infantry_Death_D");
			}
			
			if (soldier.signal_SoldierStatus == 14) {
				animator.Play ("Infantry_Death_E");
			}
		}
		
	}
	
	void Update () {
		// The mapping runs only here, so the null controller of a nonzero affiliation is never
		// read.
		if (init_Affiliation == 0) {
			AnimatorActions ();
		}
	}
}
