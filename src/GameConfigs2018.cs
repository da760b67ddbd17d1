using UnityEngine;
using System;
using Prime31;
using Facebook.Unity;

public enum GTARewardType { none, videoRewardCoins, videoRewardCoinsDouble, unlockWeapon, unlockmissions, fullhealthresume }

public enum AdsPageType { menu, lf, lc, upgradeOrLevelSelection, ingame }

/// <summary>
/// App-wide settings and the ad, video, promo-code and share calls. It sits on the config object
/// that DontDestroyOnLoad keeps, beside CallBAcksVideoInapps and the Zenritro_ managers, so its
/// SendMessage calls reach CallBAcksVideoInapps.
/// </summary>
public class GameConfigs2018 : MonoBehaviour
{
	public static GameConfigs2018 mee;

	public static string packageName = "com.elvomex.transporter3d";
	public static string discountID = packageName + ".discount";

	/// <summary>
	/// In the order that CallBAcksVideoInapps.InappSuccessCallBacks grants them; index 6 is the free
	/// resumes and the last one the discount, which BUYDISC buys.
	/// </summary>
	public string[] inappIds_All = { packageName + ".noads", packageName + ".pack1", packageName + ".pack2", packageName + ".unlockalltrucks",
		packageName + ".unlockalllevels", packageName + ".unlockalltrucksandlevels", packageName + ".freeresumes", discountID };
	public string[] inappIds_Buy_OneTimeOnly;

	public int videoRewardCoinsToAdd = 500;

	public static string NoAdsDone = "NoAdsDone";
	public static bool fromPromo = false;
	public static AdsPageType currentPageType;
	public static GTARewardType currentRewardDetails;
	public static float adShownAt;
	public static bool isTester = false;

	public static string popupAdClickLink = "market://search?q=truck games";
	public static string gameName = Zenritro_Utils2018.gameName;
	public static string rateMessage = "Enjoying the game? Please rate it!";
	/// <summary>Empty, so more games opens the exit-ad panel instead of the store search.</summary>
	public static string moreGamePubId = "";
	public static string discountMessage = "All trucks and all levels at a discount!";

	public ExitAdPopup exitAdMee;

	Action<bool> videoCallback;

	void Awake ()
	{
		mee = this;
		// Every product but the two coin packs is bought once.
		inappIds_Buy_OneTimeOnly = new string[] { inappIds_All[0], inappIds_All[3], inappIds_All[4], inappIds_All[5], inappIds_All[6], inappIds_All[7] };
	}

	void Start ()
	{
		Zenritro_AdmobManager.loadGoogleVideoForFirstTime ();
		Zenritro_AdmobManager.LoadFullScreenAd ();
		Zenritro_UnityAdsManager.loadUnityads ();
		// StartLocalNotifications reads the coins from the notification that the player opens.
		Zenritro_Utils2018.localNotifList = new string[] { "Collect your free 500 coins in ", "1000 bonus coins are waiting in ", "Come back for 2000 coins in " };
		Zenritro_Utils2018.StartLocalNotifications ();
	}

	/// <summary>
	/// AdMob's rewarded video when it is loaded, else Unity Ads'; the answer comes to onVideoRewarded.
	/// </summary>
	public void showAnyRewardedVideo (GTARewardType rewardType)
	{
		currentRewardDetails = rewardType;
		if (!Zenritro_AdmobManager.ShowGoogleRewardedAd ())
		{
			Zenritro_UnityAdsManager.ShowUnityRewardedAd ("rewardedVideo");
		}
	}

	public void showAnyRewardedVideoHere (Action<bool> callback)
	{
		videoCallback = callback;
		showAnyRewardedVideo (currentRewardDetails);
	}

	public void onVideoRewarded (bool watched)
	{
		if (videoCallback != null)
		{
			Action<bool> callback = videoCallback;
			videoCallback = null;
			callback (watched);
		}
		else
		{
			SendMessage ("VideoWatchedCallBacks", watched);
		}
	}

	/// <summary>
	/// The interstitial shown when a page opens, unless ads were removed. The level and the last
	/// argument are passed by the pages and not read.
	/// </summary>
	public void showRotationAds (int levelNumber, AdsPageType pageType, bool flag = false)
	{
		currentPageType = pageType;
		if (PlayerPrefs.GetString (NoAdsDone) == "true")
		{
			return;
		}
		SendMessage ("showRotationAds_Start");
		if (Zenritro_AdmobManager.ShowAdmobIfYouCan ())
		{
			Zenritro_AdmobManager.LoadFullScreenAd ();
		}
		else
		{
			Zenritro_UnityAdsManager.ShowUnityRewardedAd ("video");
		}
		SendMessage ("showRotationAds_End");
	}

	/// <summary>
	/// The code that the player typed at the promo-code prompt. A valid code grants the product whose
	/// index follows its underscore: happy_2 grants inappIds_All[2].
	/// </summary>
	public void onPromoCode (string code)
	{
		if (code == Zenritro_Utils2018.promoCode1 || code == Zenritro_Utils2018.promoCode2 || code == Zenritro_Utils2018.promoCode3)
		{
			fromPromo = true;
			GooglePurchase purchase = new GooglePurchase ();
			purchase.productId = inappIds_All [int.Parse (code.Substring (code.LastIndexOf ('_') + 1))];
			SendMessage ("InappSuccessCallBacks", purchase);
		}
		else
		{
			Zenritro_Utils2018.jarToast ("Invalid promo code..!");
		}
	}

	public void shareFB ()
	{
		FB.ShareLink (new Uri ("https://play.google.com/store/apps/details?id=" + packageName), gameName);
	}
}
