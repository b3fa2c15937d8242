/*
 * Drifts the object along its local forward axis at about 3.75 units per second (150 × 0.025).
 */
using UnityEngine;

public class EndingGroup_FFE : MonoBehaviour
{
    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, transform.TransformPoint(Vector3.forward * 150), Time.deltaTime * 0.025f);
    }
}
