/*
 * Dispatches reward and purchase results into game state. VideoWatchedCallBacks uses
 * GameConfigs2018.currentRewardDetails to decide what a finished video grants.
 * InappSuccessCallBacks matches a purchase's productId against GameConfigs2018.mee.inappIds_All to
 * grant coins, unlocks or resumes. Both paths refresh whichever UI singletons currently exist
 * (Coinsshow, WatchVideoPop, UpgradePage, SelectlevelPage, ResumePage), null-checking each because
 * that page may not be loaded. Zenritro_IABManager reaches InappSuccessCallBacks through
 * SendMessage, so a purchase is only granted when this component sits on the same GameObject.
 */
using UnityEngine;
using Prime31;
public class CallBAcksVideoInapps : MonoBehaviour {

    /// <summary>
    /// A false watchedFully, meaning a skipped or failed video, returns before any reward.
    /// Otherwise the reward type stored in GameConfigs2018.currentRewardDetails picks the branch.
    /// </summary>
    public void VideoWatchedCallBacks(bool watchedFully= true)
    {
        if (!watchedFully)
        {
            return;
        }

        // The single reward adds videoRewardCoinsToAdd and shows the watch-video popup again.
        if (GameConfigs2018.currentRewardDetails == GTARewardType.videoRewardCoins)
        {
            AddCoinsCallBack( GameConfigs2018.mee.videoRewardCoinsToAdd);
            if(WatchVideoPop.Instance)
            {
                Debug.Log("---- watch video enable");
                WatchVideoPop.Instance.gameObject.SetActive(true);
            }
            if (Coinsshow.Obj)
            {
                Coinsshow.Obj.UpdateMyCoins();
            }
        }
        else if (GameConfigs2018.currentRewardDetails == GTARewardType.videoRewardCoinsDouble)
        {
            // The double reward adds twice the amount and closes the popup instead of showing it.
            // For example, a videoRewardCoinsToAdd of 100 grants 200.
            AddCoinsCallBack(GameConfigs2018.mee.videoRewardCoinsToAdd *2);
            if (WatchVideoPop.Instance)
            {
                WatchVideoPop.Instance.CloseMe();
            }
            if (Coinsshow.Obj)
            {
                Coinsshow.Obj.UpdateMyCoins();
            }

        }
        else if (GameConfigs2018.currentRewardDetails == GTARewardType.unlockWeapon)
        {

        }
        else if (GameConfigs2018.currentRewardDetails == GTARewardType.unlockmissions)
        {
            
        }

        else if (GameConfigs2018.currentRewardDetails == GTARewardType.fullhealthresume)
        {
            // A full-health resume hands control to the resume page. The free-resume product at
            // inappIds_All[6] uses the same call.
            if (ResumePage.Obj)
            {
                ResumePage.Obj.onVideoSucess();
            }
        }
    }

    /// <summary>
    /// The order of inappIds_All defines each product: 0 removes ads, 1 and 2 add 5000 and 10000
    /// coins, 3 unlocks all trucks, 4 unlocks all levels, 5 does both, and 6 grants free resumes.
    /// GameConfigs2018.discountID is checked last. An id that reaches an index the array doesn't
    /// have throws IndexOutOfRangeException.
    /// </summary>
    public void InappSuccessCallBacks(GooglePurchase purchase)
    {
        // This is set only for the coin and unlock products, and it decides whether the closing
        // block writes NoAdsDone.
        bool addative = false;
         PlayerPrefs.SetString(GameConfigs2018.NoAdsDone, "true");
        if (purchase.productId == GameConfigs2018.mee.inappIds_All[0])
        {
            Debug.Log("Removed Ads.done.");
            PlayerPrefs.SetString(GameConfigs2018.NoAdsDone, "true");
        }
       else  if (purchase.productId == GameConfigs2018.mee.inappIds_All[1])
        {
            StoreManager.ADDCOINS(5000);
            if (Coinsshow.Obj)
            {
                Coinsshow.Obj.UpdateMyCoins();
            }
            addative = true;
        }
        else if (purchase.productId == GameConfigs2018.mee.inappIds_All[2])
        {
            StoreManager.ADDCOINS(10000);
            if (Coinsshow.Obj)
            {
                Coinsshow.Obj.UpdateMyCoins();
            }
            addative = true;
        }
        else if (purchase.productId == GameConfigs2018.mee.inappIds_All[3])
        {
            UpgradePage.UNLOCKALLTRUCKS();
            if (UpgradePage.Obj)
            {
                UpgradePage.Obj.CheckBikeStatus();
            }
            addative = true;
        }
        else if (purchase.productId == GameConfigs2018.mee.inappIds_All[4])
        {
            SelectlevelPage.UNLOCK_ALL_LEVELS();
            if (SelectlevelPage.Obj)
            {
                SelectlevelPage.Obj.AssignLocks();
            }
            addative = true;
        }
        else if (purchase.productId == GameConfigs2018.mee.inappIds_All[5])
        {
            UpgradePage.UNLOCKALLTRUCKS();
            if (UpgradePage.Obj)
            {
                UpgradePage.Obj.CheckBikeStatus();
            }
            SelectlevelPage.UNLOCK_ALL_LEVELS();
            if (SelectlevelPage.Obj)
            {
                SelectlevelPage.Obj.AssignLocks();
            }
            addative = true;
        }
        else if (purchase.productId == GameConfigs2018.mee.inappIds_All[6])
        {
            // Stores a persistent free-resume flag, then resumes through the same path a rewarded
            // video uses.
            PlayerPrefs.SetString("freeResumesPurchased", "true");
            if (ResumePage.Obj)
            {
                ResumePage.Obj.onVideoSucess();
            }
        }
        else if (purchase.productId == GameConfigs2018.discountID)
        {
            UpgradePage.UNLOCKALLTRUCKS();
            if (UpgradePage.Obj)
            {
                UpgradePage.Obj.CheckBikeStatus();
            }
            SelectlevelPage.UNLOCK_ALL_LEVELS();
            if (SelectlevelPage.Obj)
            {
                SelectlevelPage.Obj.AssignLocks();
            }

        }

        // For coin and unlock products, NoAdsDone is written unless the purchase was marked as
        // coming from a promo.
        if (addative)
        {
            if (!GameConfigs2018.fromPromo)
            {
                PlayerPrefs.SetString(GameConfigs2018.NoAdsDone, "true");
            }
        }
        // This is reset after every purchase, so a promo marking applies to one call only.
        GameConfigs2018.fromPromo = false;
    }

    /// <summary>
    /// Only logs the current page type at the start and end of a rotation ad.
    /// </summary>
    public void showRotationAds_Start()
    {
        Debug.Log ("showRotationAds_Start=" + GameConfigs2018.currentPageType);
    }

    public void showRotationAds_End()
    {
        Debug.Log("showRotationAds_End = " + GameConfigs2018.currentPageType);
    }

    /// <summary>
    /// Zero or negative amounts are ignored. Otherwise the method toasts, adds to the store balance
    /// and refreshes the coin display. Zenritro_Utils2018.StartLocalNotifications reaches it by
    /// SendMessage on GameConfigs2018.mee's object.
    /// </summary>
    public void AddCoinsCallBack(int addedcoins)
    {
        if (addedcoins > 0)
        {
            Zenritro_Utils2018.jarToast("Coins added... " + addedcoins);
            StoreManager.ADDCOINS(addedcoins);
            if (Coinsshow.Obj)
			{
				Coinsshow.Obj.UpdateMyCoins ();
			}
        }
    }



    public void onPlayfabLoggedIn(string playFabID)
    {
        Debug.Log("playfabID=" + playFabID);
         
        
    }

    public void onDownloadGameRewardEvent()
    {
        Debug.Log("Implement OnDownloadgame reward here..!");
        Zenritro_Utils2018.jarToast("rewarded for gamedownload..!");

    }
}
