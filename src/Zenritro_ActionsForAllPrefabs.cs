using UnityEngine;
using UnityEngine.UI;

#if UNITY_5_3  || UNITY_5_4 || UNITY_5_5|| UNITY_5_6 || UNITY_2017_1_OR_NEWER || UNITY_2017 || UNITY_2017_4_OR_NEWER || UNITY_2018
using UnityEngine.SceneManagement;
#endif

public class Zenritro_ActionsForAllPrefabs : MonoBehaviour
{
	public static int totalMgCount = 4;

	public GameObject mGamesLabel ;
	public Text googleSignObj;
	public GameObject rateObj;
	public GameObject giftBox;
	public InputField promoCodeBox;
	public Text buyText;

	public GTARewardType thisVideoType;

	void Awake ()
	{
		if (mGamesLabel != null) 
		{
			
			setMgCount ();

		} else if (googleSignObj != null) 
		{	
			if (Social.localUser.authenticated) 
			{
				googleSignObj.text = "Sign Out";
			}
			else 
			{
				googleSignObj.text = "Sign In";
			}

			Invoke ("checkagain", 2);
			Invoke ("checkagain", 4);

		}

	}

	void checkagain()
	{
		if (googleSignObj != null) 
		{	
			if (Social.localUser.authenticated) 
			{
				googleSignObj.text = "Sign Out";
			}
			else 
			{
				googleSignObj.text = "Sign In";
			}
		}
	}

	void dummyPromoClick()
	{
		GameConfigs2018.mee.onPromoCode (promoCodeBox.text);
	}

	public void ShowGame(int i)
	{
		Application.OpenURL (GameConfigs2018.popupAdClickLink);
	}


	public void RateGame()
	{
		RatePopup.Instance.Open(GameConfigs2018.gameName,GameConfigs2018.rateMessage);
	}


	void setMgCount()
	{
		mGamesLabel.SetActive (true); 
		mGamesLabel.GetComponentInChildren<Text> ().text = Random.Range (1, 5) + "";
	}


	public void MoreGames()
	{
		if(string.IsNullOrEmpty(GameConfigs2018.moreGamePubId))
		{
		GameConfigs2018.mee.exitAdMee.ONorOff(true);
		}
		else
		{
		Application.OpenURL(string.Format ("market://search?q=pub:{0}", GameConfigs2018.moreGamePubId));
		}
		mGamesLabel.SetActive (false); 
	}



	public void GiftAction()
	{
		DiscountPopup.Instance.Open(GameConfigs2018.gameName,GameConfigs2018.discountMessage);
	}

	public void WatchVideo()
	{
		if (thisVideoType != GTARewardType.none)
		{
			GameConfigs2018.mee.showAnyRewardedVideo (thisVideoType);

		} else {

			Zenritro_Utils2018.jarToast ("Not selected Video Type");
		}
	}

	public void GoogleSignInAndOut()
	{
		if (googleSignObj.text == "Sign Out") 
		{
			Zenritro_GPGManager.signOut ();
			googleSignObj.text = "Sign In";
			 
		}
		else 
		{

			Social.localUser.Authenticate((bool success) => {                 
				Debug.Log("Google Play Success="+success);
				if (success)
				{
					googleSignObj.text = "Sign Out";

				}
			});
				
		}	

		googleSignObj.GetComponentInParent<Button>().enabled=false;
	
		Invoke ("setEnablewithdelay", 1);
	}
	void setEnablewithdelay()
	{
		if (googleSignObj != null) {
			googleSignObj.GetComponentInParent<Button> ().enabled = true;
		}

	}
	public void showAch()
	{
		Zenritro_GPGManager.showAchievements ();

	}

	public void showLB(){
		Zenritro_GPGManager.showLeaderBoard ();
	}

	public void ShareNow()
	{
		GameConfigs2018.mee.shareFB ();	
	}
	 


	public void OpenPromoCode()
	{
		
		Zenritro_Utils2018.usePromoCode ("Please Enter Promo Code..!");
	}


	public void BUY()
	{
		Zenritro_IABManager.mee.BUY (buyIndex);
		buyIndex++;
		Invoke ("buytext", 2);
	}
	public void BUYDISC()
	{
		Zenritro_IABManager.mee.BUY (GameConfigs2018.mee.inappIds_All.Length - 1);
	}

	int buyIndex=0;
	void buytext()
	{ 
		if (buyText != null) 
		{ 
			buyText.text = buyIndex + "";
		} 
	}



}
