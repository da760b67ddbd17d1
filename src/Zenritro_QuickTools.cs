/*
 * A per-page helper that requests rotation ads through GameConfigs2018 and starts a Facebook
 * login.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;

public class Zenritro_QuickTools : MonoBehaviour {

    /// <summary>
    /// Static, so all instances share it. It is passed as the level number to showRotationAds and
    /// advances only on lc pages.
    /// </summary>
    public static int dummyLevelNumber = 0;
    public AdsPageType thisPageType = AdsPageType.menu;

    bool loginToFB = false;

    /// <summary>
    /// Menu pages request their ad on start, while other page types wait for onClickThis.
    /// </summary>
    void Start()
    {
        if (thisPageType == AdsPageType.menu)
        {
            onClickThis();
        }
    }
    public void onClickThis()
    {
        GameConfigs2018.mee.showRotationAds(dummyLevelNumber, thisPageType);
        if(thisPageType == AdsPageType.lc)
            dummyLevelNumber++;
    }

    public void FBLogindummy()
    {
        FB.LogInWithReadPermissions();
    }
    public void FBLogin()
    {
        Debug.Log("--- loginToFB=" + loginToFB);
        // Without initialization, it only toasts and sets loginToFB, which this class only logs.
        if (!FB.IsInitialized)
        {
            loginToFB = true;
            Debug.LogError("------------------- FB Init call");
            Zenritro_Utils2018.jarToast("Facebook not initialized");
        }
        else
        {
            List<string> permissions = new List<string>();
            permissions.Add("public_profile");
            permissions.Add("email");
            permissions.Add("user_friends");

            FB.LogInWithReadPermissions(permissions, HandleFBLoginResult);
        }

    }




    /// <summary>
    /// An error clears loginToFB; a cancellation or a success is only logged.
    /// </summary>
    protected void HandleFBLoginResult(IResult result)
    {
        Debug.Log("*************** HandleFBLoginResult=" + result);
        if (!string.IsNullOrEmpty(result.Error))
        {
            Zenritro_Utils2018.jarToast("FB Error..!");
            Debug.Log("--- HideNow call 4444444");

            loginToFB = false;
        }
        else if (result.Cancelled)
        {
            Debug.Log("Cancelled in FB");
        }
        else
        {
            Debug.Log("Logged in FB Done");

        }
    }


}
