/*
 * Initialises Unity Ads in Awake, keeps this object alive across scene loads, and shows ads
 * through ShowAds or ShowRewardedAds using one shared ShowOptions. Callers set inMission and any
 * of the four add_ flags before showing an ad. When the ad ends, the callback grants each flagged
 * reinforcement through MissionPlayManager_TR, or drops it if the ad failed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_TR : MonoBehaviour
{
    /// <summary>
    /// Game ID chosen by platform in Awake. iOS players get the iOS ID; Android and every other
    /// platform, the editor included, get the Android one.
    /// </summary>
    string mstrAdsID;

    public bool inMission;

    public bool add_CAS;
    public bool add_Helicopter;
    public bool add_Jet;
    public bool add_Bomber;

    ShowOptions _ShowOpt = new ShowOptions();

    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        if (Application.platform == RuntimePlatform.Android)
        {
            mstrAdsID = "YOUR_ANDROID_GAME_ID";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mstrAdsID = "YOUR_IOS_GAME_ID";
        }
        else
        {
            mstrAdsID = "YOUR_ANDROID_GAME_ID";
        }

        // The second argument is the test-mode switch, turned off here.
        Advertisement.Initialize(mstrAdsID, false);
        // The callback is hooked once here. Both show methods pass these options, so either kind
        // of ad reports to OnAdsShowResultCallBack.
        _ShowOpt.resultCallback = new System.Action<ShowResult>(OnAdsShowResultCallBack);
    }

    /// <summary>
    /// Acts only when inMission is true; otherwise the flags stay set for a later ad. Finished and
    /// Skipped grant every set flag in the order CAS, helicopter, jet, bomber, clearing each one.
    /// Failed only clears them. inMission is then reset, so each ad pays out at most once.
    /// </summary>
    private void OnAdsShowResultCallBack(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (inMission)
                {
                    if (add_CAS)
                    {
                        // Found by name on each grant, so MissionPlayManager_TR must exist in the
                        // scene that is loaded when the ad ends.
                        GameObject.Find("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>().Reinforcements_CAS();
                        add_CAS = false;
                    }

                    if (add_Helicopter)
                    {
                        GameObject.Find("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>().Reinforcements_Helicopter();
                        add_Helicopter = false;
                    }

                    if (add_Jet)
                    {
                        GameObject.Find("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>().Reinforcements_Jet();
                        add_Jet = false;
                    }

                    if (add_Bomber)
                    {
                        GameObject.Find("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>().Reinforcements_Bomber();
                        add_Bomber = false;
                    }

                    inMission = false;
                }
                break;

            case ShowResult.Skipped:
                // A skipped ad grants the pending reinforcements exactly as a finished one does.
                if (inMission)
                {
                    if (add_CAS)
                    {
                        GameObject.Find("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>().Reinforcements_CAS();
                        add_CAS = false;
                    }
                    
                    if (add_Helicopter)
                    {
                        GameObject.Find("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>().Reinforcements_Helicopter();
                        add_Helicopter = false;
                    }

                    if (add_Jet)
                    {
                        GameObject.Find("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>().Reinforcements_Jet();
                        add_Jet = false;
                    }

                    if (add_Bomber)
                    {
                        GameObject.Find("MissionPlayManager_TR").GetComponent<MissionPlayManager_TR>().Reinforcements_Bomber();
                        add_Bomber = false;
                    }
                    inMission = false;
                }
                break;

            case ShowResult.Failed:
                if (inMission)
                {
                    if (add_CAS)
                    {
                        add_CAS = false;
                    }

                    if (add_Helicopter)
                    {
                        add_Helicopter = false;
                    }

                    if (add_Jet)
                    {
                        add_Jet = false;
                    }

                    if (add_Bomber)
                    {
                        add_Bomber = false;
                    }

                    inMission = false;
                }
                break;

            default:
                break;
        }
    }

    public void ShowAds()
    {
        Advertisement.Show(null, _ShowOpt);
    }

    public void ShowRewardedAds()
    {
        // Uses the rewardedVideo placement; the result goes to the same callback as ShowAds.
        Advertisement.Show("rewardedVideo", _ShowOpt);
    }
}
