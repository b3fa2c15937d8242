/*
 * Sweeps the turret back and forth. It turns about its local y axis at 2.5 degrees per second for
 * a little over 5 seconds, about 12.5 degrees. Then it rests for a little over 10 seconds and
 * picks the next direction.
 */
using UnityEngine;

public class MainTankTurret : MonoBehaviour {
	
	private float waitRotateOn = 5.0f;
	private float waitRotateOff = 10.0f;
	private float timeRotateOn = 0.0f;
	private float timeRotateOff = 0.0f;
	private int signal_RotateOn = 0;
	private float randLR = 1.0f;

	void Start () {
	
	}

	void Update () {
		
		
		if (signal_RotateOn == 0) {
			timeRotateOn += Time.deltaTime;
			
			if (timeRotateOn > waitRotateOn) {
				signal_RotateOn = 1;
				timeRotateOn = 0.0f;
			}
			
			transform.Rotate (0.0f, Time.deltaTime * 2.5f * randLR, 0.0f);
		}
		
		else {
			timeRotateOff += Time.deltaTime;
			
			if (timeRotateOff > waitRotateOff) {
				signal_RotateOn = 0;
				timeRotateOff = 0.0f;
				
				// Integer Random.Range excludes 5, so 3 or 4 (two in five) give a positive turn
				// and 0 to 2 (three in five) a negative one.
				int randCase = Random.Range (0, 5);
				if (randCase > 2) {
					randLR = 1.0f;
				}
				else {
					randLR = -1.0f;
				}
			}
		}

	}

}
