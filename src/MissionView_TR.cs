/*
 * On Awake, puts this object 15 units above point_PlayerBase along that transform's local up axis.
 * It copies its rotation, then tilts it 15 degrees downward about the local x axis.
 */
using UnityEngine;

public class MissionView_TR : MonoBehaviour
{
    Transform m_transform;

    Transform point_PlayerBase;

    bool deactivateAL;

    float viewDistance = 85f;

    void Awake()
    {
        m_transform = transform;

        point_PlayerBase = GameObject.Find("point_PlayerBase").GetComponent<Transform>();

        m_transform.position = point_PlayerBase.TransformPoint(Vector3.up * 15f);
        m_transform.rotation = point_PlayerBase.rotation;
        m_transform.localEulerAngles += new Vector3(15, 0, 0);
    }
}
