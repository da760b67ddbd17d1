/*
 * Wraps Google Mobile Ads rewarded video and interstitial ads behind static methods that use the
 * single instance stored in mee during Awake. Awake attaches handlers to the shared rewarded video
 * object; loadGoogleVideoForFirstTime makes the first request, and every close requests the next
 * one. A granted reward is passed to GameConfigs2018.mee.onVideoRewarded. Each static method shows
 * a toast and returns early when no instance exists, and the show methods report with a bool
 * whether an ad was actually shown.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class Zenritro_AdmobManager : MonoBehaviour 
{

	public static Zenritro_AdmobManager mee;
	private InterstitialAd interstitial;

	/// <summary>
	/// These ad unit ids are read when each load request is made, so they must be assigned before
	/// loadGoogleVideoForFirstTime or LoadFullScreenAd runs.
	/// </summary>
	public static string Admob_Reward_Video_ID = "";

	public static string adMobID = "";


	private RewardBasedVideoAd rewardBasedVideo;


	void Awake()
{		mee = this;
	// mee is assigned just before this call, so the null guard inside initAdmob passes when it is
	// reached from Awake.
	initAdmob ();

		}

	void initAdmob()
	{
		if (mee == null) 
		{
			Zenritro_Utils2018.jarToast ("Admob Not Implemented.!");
			return;
		}

		// RewardBasedVideoAd.Instance is a shared singleton, so every Awake of this component adds
		// its handlers to the same object again.
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;
		this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
		this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
		this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
		this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
		this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
		this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
	}
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		GameConfigs2018.mee.onVideoRewarded (true);
	}

	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoLoaded event received");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleRewardBasedVideoFailedToLoad event received with message: "+ args.Message);
		Zenritro_Utils2018.jarToast ("G Video Err="+ args.Message, true);
	}

	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoOpened event received");
	}

	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoStarted event received");
	}

	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoClosed event received");

		// Requests the next video as soon as one closes, so a later call to ShowGoogleRewardedAd
		// finds one ready.
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), Admob_Reward_Video_ID);
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoLeftApplication event received");
	}

	public static void loadGoogleVideoForFirstTime()
	{
		if (mee == null) 
		{
			Zenritro_Utils2018.jarToast ("Admob Not Implemented.!");
			return;
		}

		mee.rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), Admob_Reward_Video_ID);
	}
	public static bool ShowGoogleRewardedAd()
	{
		if (mee == null) 
		{
			Zenritro_Utils2018.jarToast ("Admob Not Implemented.!");
			return false;
		}

		// When nothing is loaded, this returns false without making a request, leaving loading to
		// the first-time call and the close handler.
		if (mee.rewardBasedVideo != null && mee.rewardBasedVideo.IsLoaded()) 
		{			
			mee.rewardBasedVideo.Show();
			Zenritro_Utils2018.jarToast("Reward Video From Google", true);
			return true;
		}
		return false;
	}


	public static void LoadFullScreenAd()
	{
		// Creates a new interstitial on each call, after destroying the one it replaces.
		if (mee == null) 
		{
			Zenritro_Utils2018.jarToast ("Admob Not Implemented.!");
			return;
		}
		if (mee.interstitial != null) 
		{
			// The previous interstitial is destroyed before it is replaced, because each call
			// builds a new one with the current adMobID.
			mee.interstitial.Destroy ();
		}
		mee.interstitial = new InterstitialAd(adMobID);
		AdRequest request = new AdRequest.Builder().Build();
		mee.interstitial.LoadAd(request);
		Zenritro_Utils2018.jarToast("admob requested.", true);
	}


	public static bool ShowAdmobIfYouCan() 
	{ 
		if (mee == null) 
		{
			Zenritro_Utils2018.jarToast ("Admob Not Implemented.!");
			return false;
		}



		// The ad is shown only when it has finished loading; false means the caller has to fall
		// back or try again later.
		if (mee.interstitial != null && mee.interstitial.IsLoaded()) 
		{						
			mee.interstitial.Show (); 
			return true;
		}
		return false;
	}

	public static bool isAdmobFullScreenLoaded() 
	{ 
		if (mee == null) 
		{
			Zenritro_Utils2018.jarToast ("Admob Not Implemented.!");
			return false;
		}

		if (mee.interstitial == null) 
		{
			return false;
		}

		return mee.interstitial.IsLoaded ();
	}

}
