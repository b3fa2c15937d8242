/*
 * Flies the object forward at about 300 units per second (150 × 2) and destroys it 6.5 seconds
 * after Start.
 */
using UnityEngine;

public class MainAircraft_FFE : MonoBehaviour
{
    void Start ()
    {
        Destroy(gameObject, 6.5f);
	}
	
	void Update ()
    {
        transform.position = Vector3.Lerp(transform.position, transform.TransformPoint(Vector3.forward * 150), Time.deltaTime * 2f);
	}
}
