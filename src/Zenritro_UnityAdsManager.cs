/*
 * Wraps Unity Ads. loadUnityads initializes with UnityAdsID, ShowUnityRewardedAd shows a
 * placement, and HandleShowResultOfUnityAd reports the outcome to
 * GameConfigs2018.mee.onVideoRewarded. A static flag set just before showing decides whether a
 * finished ad counts as rewarded.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class Zenritro_UnityAdsManager : MonoBehaviour
{


    public static Zenritro_UnityAdsManager mee;

    public static string UnityAdsID = string.Empty;
    /// <summary>
    /// True while a rewarded placement is being shown, and cleared once a finished reward is
    /// reported.
    /// </summary>
    static bool isUnityrewardednow;
    void Awake()
    {
        mee = this;
    }

    public static void loadUnityads()
    {

        // The second argument, false, initializes without test mode.
        if(Advertisement.isSupported)
            Advertisement.Initialize(UnityAdsID, false);
    }

    // Implement a function for acting on the value of ShowResult:
    private static void HandleShowResultOfUnityAd(ShowResult result)
    {
        switch (result)
        {
            // A finished ad reports success only for a rewarded placement, and a finished
            // interstitial reports nothing. A skipped or failed ad reports false for any
            // placement.
            case ShowResult.Finished:
                Debug.Log("UnityAd successfully shown.");
                if (isUnityrewardednow)
                {
                    isUnityrewardednow = false;
                    GameConfigs2018.mee.onVideoRewarded(true);

                }
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                GameConfigs2018.mee.onVideoRewarded(false);
                break;
            case ShowResult.Failed:
                GameConfigs2018.mee.onVideoRewarded(false);
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }



    /// <summary>
    /// Returns false when no instance exists or the placement isn't ready. True means only that
    /// Show was called, not that a reward was earned.
    /// </summary>
    public static bool ShowUnityRewardedAd(string locationkey= "rewardedVideo")
    {
        if(mee == null)
        {
            Zenritro_Utils2018.jarToast("Unity Ads Not implemented..!");
            return false;
        }
        if (locationkey == "rewardedVideo" || locationkey == "rewarded")
        {
            isUnityrewardednow = true;
        }
        else
        {
            isUnityrewardednow = false;
        }

        if (Advertisement.IsReady(locationkey))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResultOfUnityAd };
            Advertisement.Show(locationkey, options);
            // Only non-rewarded placements record their show time in adShownAt.
            if(locationkey != "rewarded" && locationkey != "rewardedVideo")
            {
                GameConfigs2018.adShownAt = Time.time;
            }

            return true;

        }

        return false;
    }
}
