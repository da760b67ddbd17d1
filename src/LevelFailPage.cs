/*
 * Shows the level-fail screen: OpenPage activates it, picks a headline from three static flags set
 * elsewhere and refreshes the coin display, while the buttons route to other pages through
 * UIManager.Obj or reload the UI scene for a replay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelFailPage : MonoBehaviour
{
	public static LevelFailPage Obj;
	public GameObject unlockalllevelsbtn;
	public Text	TotalCoins;
	
	public Text FailTetx;

	public static	bool isoutofFuel=false;
	public static	bool isGoodsFallDown=false;
	public static	bool isTimeUP=false;
	void Awake()
	{
		Obj = this;
	}
	
	public void OpenPage()
	{
		this.gameObject.SetActive(true);	
		PageAnims ();
		if (Coinsshow.Obj) {
			Coinsshow.Obj.UpdateMyCoins ();
		}
	}

	/// <summary>
	/// The flags are checked in a fixed order, so fuel wins over cargo and cargo over time; with
	/// none set the text falls back to a crash, and the unlock button hides once 10 or more levels
	/// are stored.
	/// </summary>
	void PageAnims()
	{
		if (isoutofFuel) {
			FailTetx.text="FUEL TANK EMPTY !";
		}
		else if (isGoodsFallDown) {
			FailTetx.text="CARGO DROPPED !";
		}
		else if (isTimeUP) {
			FailTetx.text="TIME'S UP !";
		}
		else 
		{
			FailTetx.text="CRASH !";
		}

		if (PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK) >= 10 && unlockalllevelsbtn.activeInHierarchy) {
			unlockalllevelsbtn.SetActive (false);
		}
	}

	public void ClosePage()
	{
		this.gameObject.SetActive(false);	
	}
	
	public void OnHomeClick()
	{
		UIManager.Obj.ShowMenu();
	}
	
	public void OnReplayClick()
	{
		print("Code for Replay");
        // Set before reloading so UIManager.Start opens level select instead of the menu.
        UIManager.isfromingame = true;
		SceneManager.LoadScene("UI");
	}
	
	public void OnMoreGamesClick()
	{
		UIManager.Obj.ShowMoreGames();
	}
	public void OnStoreClick()
	{
		UIManager.Obj.ShowStore();
	}
	
	public void OnUnlockalllevelsClick()
	{
        print("Code for unlockall levels");
	}

	void Update ()
	{	
		
	}
}
