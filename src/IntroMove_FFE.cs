/*
 * Moves the object steadily along its local forward axis at about 15 units per second (15 × 1).
 */
using UnityEngine;

public class IntroMove_FFE : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, transform.TransformPoint(Vector3.forward * 15), Time.deltaTime * 1f);
    }
}
