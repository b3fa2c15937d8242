/*
 * Eases this object's position and rotation toward one of three anchor transforms, chosen by
 * mainClient on the MainClientUI_FFE component found in Start. Nothing moves while
 * signal_HideClientImages is not 0, or when mainClient is outside 0 to 2.
 */
using UnityEngine;

public class Ctrl_MainView_FFE : MonoBehaviour
{
    public Transform point_MainClientView;
    public Transform point_MissionSelectionClientView;
    public Transform point_MissionSelectionItalyClientView;

    // Scripts Space
    MainClientUI_FFE mainClientUI;

    void Start()
    {
        // Found by object name once, so a MainClientUI_FFE object must already be in the scene
        // when Start runs.
        mainClientUI = GameObject.Find("MainClientUI_FFE").GetComponent<MainClientUI_FFE>();
    }

    void Update()
    {
        if(mainClientUI.signal_HideClientImages == 0)
        {
            // ---- MainClientView ---- //
            if(mainClientUI.mainClient == 0)
            {
                // The factor deltaTime * 3 closes a share of the remaining gap: at 60 fps it is
                // 0.05, so 5% per frame, slowing near the anchor.
                transform.position = Vector3.Lerp(transform.position, point_MainClientView.position, Time.deltaTime * 3);
                transform.rotation = Quaternion.Lerp(transform.rotation, point_MainClientView.rotation, Time.deltaTime * 3);
            }

            // ---- MissionSelectionClientView ---- //
            if (mainClientUI.mainClient == 1)
            {
                transform.position = Vector3.Lerp(transform.position, point_MissionSelectionClientView.position, Time.deltaTime * 3);
                transform.rotation = Quaternion.Lerp(transform.rotation, point_MissionSelectionClientView.rotation, Time.deltaTime * 3);
            }

            // ---- MissionSelectionItalyClientView ---- //
            if (mainClientUI.mainClient == 2)
            {
                transform.position = Vector3.Lerp(transform.position, point_MissionSelectionItalyClientView.position, Time.deltaTime * 3);
                transform.rotation = Quaternion.Lerp(transform.rotation, point_MissionSelectionItalyClientView.rotation, Time.deltaTime * 3);
            }
        }
    }
}
