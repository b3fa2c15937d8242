/*
 * Spins the object about its local z axis at 1600 degrees per second, or 32 degrees per step with
 * a 0.02 s physics step.
 */
using UnityEngine;

public class Propeller_TR : MonoBehaviour
{
    int Speed = 1600;

    void FixedUpdate()
    {
        transform.Rotate(Vector3.forward * Time.deltaTime * Speed);
    }
}
