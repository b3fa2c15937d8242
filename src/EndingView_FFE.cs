/*
 * Lets the player steer this object from the keyboard, each key checked on its own so they
 * combine. W and S move it along its local forward axis at about 7.5 units per second (15 × 0.5).
 * A and D turn it about the vertical axis at 25 degrees per second. Q and E slide it sideways at
 * about 15 units per second.
 */
using UnityEngine;

public class EndingView_FFE : MonoBehaviour
{
	void Start ()
    {
		
	}
	
	void Update ()
    {
        if (Input.GetKey(KeyCode.W))
        {
            transform.position = Vector3.Lerp(transform.position, transform.TransformPoint(Vector3.forward * 15), Time.deltaTime * 0.5f);
        }

        if (Input.GetKey(KeyCode.S))
        {
            transform.position = Vector3.Lerp(transform.position, transform.TransformPoint(Vector3.forward * -15), Time.deltaTime * 0.5f);
        }

        if (Input.GetKey(KeyCode.A))
        {
            transform.Rotate(0, Time.deltaTime * -25f, 0);
        }

        if (Input.GetKey(KeyCode.D))
        {
            transform.Rotate(0, Time.deltaTime * 25f, 0);
        }

        if (Input.GetKey(KeyCode.Q))
        {
            transform.position = Vector3.Lerp(transform.position, transform.TransformPoint(Vector3.right * -15), Time.deltaTime * 1f);
        }

        if (Input.GetKey(KeyCode.E))
        {
            transform.position = Vector3.Lerp(transform.position, transform.TransformPoint(Vector3.right * 15), Time.deltaTime * 1f);
        }
    }
}
