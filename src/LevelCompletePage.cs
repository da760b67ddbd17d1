/*
 * Level-complete screen. Opening it unlocks the next level when needed, works out and banks the
 * coin reward, refreshes the coin displays, and reports the level's reward to the leaderboard and
 * achievements. The earned amount is kept in _totalamount so the rewarded-video button can pay out
 * on it later.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 
using UnityEngine.UI;

public class LevelCompletePage : MonoBehaviour {
	public static LevelCompletePage Obj;
	public GameObject unlockalllevelsbtn;
	
	public Text LevelScore;
	public Text CoinsEarned;
	public Text TotalCoins;

	private int _totalamount;
	void Awake ()
	{
		Obj = this;
	}
	
	public void OpenPage ()
	{
		gameObject.SetActive (true);
		PageAnims ();
	}

	void PageAnims ()
	{
		// Adds one unlocked level only when the player has finished the highest level unlocked so
		// far; replaying an earlier level leaves the count unchanged.
		if (SelectlevelPage.CurrentLevel >= PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK)) {
			PlayerPrefs.SetInt (StoreManager.LEVELS_UNLOCK, PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK) + 1);
		}

		LevelScore.text = LevelManagerScript.Instance.LevelReward [SelectlevelPage.CurrentLevel - 1].ToString ();
		// The reward grows with the goods slot and the level, minus crash fines. For example,
		// goods index 1 on level 3 with 200 in fines gives 2 × 500 × 3 − 200 = 2800, and the
		// result can be negative.
		_totalamount = (MoveCrane.goodsIndex + 1) * 500 * SelectlevelPage.CurrentLevel - IngameManager.FineAmount;
		CoinsEarned.text = _totalamount.ToString ();
		StoreManager.ADDCOINS (_totalamount);
		if (Coinsshow.Obj) {
			Coinsshow.Obj.UpdateMyCoins ();
		}
		CheckAndUpdateCoins ();
		// hide the unlock button once all levels are unlocked
		if (PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK) >= 10 && unlockalllevelsbtn.activeInHierarchy) {
			unlockalllevelsbtn.SetActive (false);
		}

		Zenritro_GPGManager.submitScoreToLeaderBoard (LevelManagerScript.Instance.LevelReward [SelectlevelPage.CurrentLevel - 1]);
		Zenritro_GPGManager.checkAchievementUnlock (SelectlevelPage.CurrentLevel);
	}

	void CheckAndUpdateCoins ()
	{
		TotalCoins.text = StoreManager.GET_COINS ().ToString ();
	}

	public void ClosePage ()
	{
		gameObject.SetActive (false);
	} 
	//__________________On Home icon Click 
	public void OnHomeClick ()
	{
		UIManager.Obj.ShowMenu ();
	}

	//__________________On Next icon Click 
	public void OnNextClick ()
	{
		UIManager.isfromingame = true;
		SceneManager.LoadScene ("UI");
	}

	//__________________On MoreGames icon Click 
	public void OnMoreGamesClick ()
	{
		UIManager.Obj.ShowMoreGames ();
	}

	//__________________On Store icon Click 
	public void OnStoreClick ()
	{
		UIManager.Obj.ShowStore ();
	}

	public void OnUnlockAllLevelsClick ()
	{
		if (Zenritro_IABManager.mee) {
			Zenritro_IABManager.mee.BUY (4);
		}
	}
	//__________________On Share icon Click 
	public void OnShareClick ()
	{
	}
	
	///----------double my coins---------////
	public void OnDoubleMyCoinsClick ()
	{
		Debug.Log ("showing video");

		GameConfigs2018.mee.showAnyRewardedVideoHere (delegate(bool result) {
			if (result) {
				// When the video finishes, this adds twice the earned amount on top of what was
				// already banked.
				StoreManager.ADDCOINS (_totalamount * 2);
				if (Coinsshow.Obj) {
					Coinsshow.Obj.UpdateMyCoins ();
				}
			}
		});

	}
}
