/*
 * Main menu, reachable through the static Obj. The play, store, settings and more-games buttons
 * forward to UIManager, while the achievements, leaderboard and rate clicks only write log
 * messages.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class MenuPage : MonoBehaviour {

	public static MenuPage Obj;
	public GameObject ratebtn;
	
	void Awake ()
	{
		Obj = this;
	}
	
	public void OpenPage ()
	{
		gameObject.SetActive (true);
		// The rate button is hidden once the PlayerPrefs key "rated" holds the string "true"; a
		// null or already hidden button is skipped.
		if(PlayerPrefs.GetString("rated")=="true" && ratebtn!=null && ratebtn.activeInHierarchy)
		{
			ratebtn.SetActive(false);
		}
	}
	
	public void ClosePage ()
	{
		gameObject.SetActive (false);
	}
	
	//_____________________On Play Click 
	public void OnPlayClick ()
	{
		UIManager.Obj.ShowLevelSelect ();
	}
	//__________________On MoreGames icon Click 
	public void OnMoreGamesClick ()
	{
		UIManager.Obj.ShowMoreGames ();
	}
	//__________________On Settings icon Click 
	public void OnSettingsClick ()
	{
		UIManager.Obj.ShowSettings ();
	}
	//__________________On Store icon Click 
	public void OnStoreClick ()
	{
		UIManager.Obj.ShowStore ();
	}
	//_________________On AchivementsClick icon Click 
	public void OnAchivementsClick ()
	{
		Debug.Log ("code for Achivement");
	}
	// ___on LeaderboardClick
	public void OnLeaderboardClick ()
	{
		Debug.Log ("code for leader board ");
	}

	public void OnratebtnClick ()
	{
		Debug.Log ("code for leader board ");
	}

}
