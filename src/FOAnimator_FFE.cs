/*
 * Mirrors a parent Ctrl_FrontObserver_FFE's state onto this object's Animator. Every frame it
 * reads the observer's live flag and status code and plays the matching infantry clip. The idle
 * clip is played in Awake and again on the first Update, before the status mapping takes over.
 */
using UnityEngine;

public class FOAnimator_FFE : MonoBehaviour {

	private Ctrl_FrontObserver_FFE soldier;
	private Animator animator;
	//Reset Action variable
	private int COT_InitAction = 1;
	
	void Awake () {
		// The controller is looked up on this object or a parent; Update reads it every frame, so
		// it must be found.
		soldier = gameObject.GetComponentInParent <Ctrl_FrontObserver_FFE> ();
		animator = gameObject.GetComponent <Animator> ();
		animator.Play ("Infantry_Combat_Idle");
	}
	
	void AnimatorActions () {
		
		// While alive, status 0 to 9 picks a combat, crouch or guard clip. A code outside that
		// range plays nothing, and the current clip keeps running.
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
			// When not alive, only status 10 to 14 map to one of five death clips; other codes
			// leave the animator as it is.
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
		
		// Forces idle on the first frame only, then clears the flag so later frames go straight to
		// the status mapping.
		if (COT_InitAction == 1) {
			animator.Play ("Infantry_Combat_Idle");
			COT_InitAction = 0;
		}
		
		AnimatorActions ();
	}
}
