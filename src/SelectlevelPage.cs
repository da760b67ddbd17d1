/*
 * Level-selection screen: OpenPage counts the visit, takes the child count of LevelsParent as the
 * level total and calls AssignLocks, which toggles each level's path and lock images against the
 * unlocked count in PlayerPrefs, scrolls the strip and decides whether to show the unlock-all
 * popup. Clicking a level either stores CurrentLevel and goes to the upgrade page or starts the
 * unlock-all purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectlevelPage : MonoBehaviour
{

	int unlockedlevelcount;
	public static int CurrentLevel = 1;
	public static  SelectlevelPage Obj;
	/// <summary>
	/// Static, so the count survives scene reloads; AssignLocks resets it when the popup is shown.
	/// </summary>
	static int PageOpenCount = 0;
	int totallevels;
	public GameObject[] LIcon;
	GameObject LevelChildObj;

	public GameObject unlockalllevels;
	public GameObject LevelsParent;
	public GameObject unlockLevelsPopup;
	public Text TotalCoins;

	void Awake()
	{
		Obj = this;
		// Seeds level 1 as unlocked on first run.
		if (!PlayerPrefs.HasKey(StoreManager.LEVELS_UNLOCK)) {
			PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 1);
		}
	}

	void CheckAndUpdateCoins()
	{
		TotalCoins.text =  StoreManager.GET_COINS().ToString();
	}

	public void OpenPage()
	{
		this.gameObject.SetActive(true);
		unlockLevelsPopup.SetActive(false);
		PageOpenCount++;
		inits();
		if (Coinsshow.Obj) {
			Coinsshow.Obj.UpdateMyCoins ();
		}

		CheckAndUpdateCoins();
	}

	public void CloseUnlockAllPopup()
	{
		unlockLevelsPopup.SetActive(false);
	}

	public void ClosePage()
	{
		this.gameObject.SetActive(false);	
	}
	
	public void OnHomeClick()
	{
		UIManager.Obj.ShowMenu();
	}

	public void OnMoreGamesClick()
	{
		UIManager.Obj.ShowMoreGames();
	}

	public void OnBackClick()
	{
		UIManager.Obj.ShowMenu();
	}

	public void OnUnlockAllLevelsClick()
	{
		//On Unlock All Levels Click
		if (Zenritro_IABManager.mee) {
			Zenritro_IABManager.mee.BUY (4);
		}
	}
	
	public void OnStoreClick()
	{
		UIManager.Obj.ShowStore();
	}
	
	public void OnLevelClick(int indx)
	{
            // indx is compared as a 1-based number: with 3 stored, indices 1 to 3 open the upgrade
            // page and 4 goes to the purchase.
            if (PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) >= indx)
            {
                CurrentLevel = indx;
                Debug.Log("CurrentLevel:=" + CurrentLevel);
            UIManager.Obj.ShowUpgrade();
			}
			else
			{
				OnUnlockAllLevelsClick ();
			}
	}

	void inits()
	{
		totallevels=LevelsParent.transform.childCount;
		print ("TOTAL LEVELS : " + totallevels);
		AssignLocks ();
	}


	public void AssignLocks()
	{
		unlockedlevelcount=0;
		for (int i = 0; i < totallevels; i++) 
		{			
			for(int j=0;j<LevelsParent.transform.GetChild(i).childCount;j++)
			{
				LevelChildObj=LevelsParent.transform.GetChild(i).GetChild(j).gameObject;
				if(LevelChildObj.name=="levelnumber")
				{
				}				
				if (LevelChildObj.name == "path") 
				{					
					// i is 0-based, so with 3 unlocked the first three levels (0, 1, 2) show their
					// path and count toward unlockedlevelcount.
					if (i < PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK)) 
					{
						LevelChildObj.GetComponent<Image>().enabled=true;
						unlockedlevelcount++;
					} 
					else 
					{
						LevelChildObj.GetComponent<Image>().enabled=false;
					}
				}
				if (LevelChildObj.name == "lock") 
				{					
					if (i >= PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK)) 
					{
						LevelChildObj.GetComponent<Image>().enabled=true;
					} 
					else 
					{
						LevelChildObj.GetComponent<Image>().enabled=false;
					}
				}
			}			
		}
		
		// Scroll position from the count of lit paths: 6 sets x to -1212, 12 sets it to -2400, and
		// 0 to 4 or more than 15 keep x at 0.
		if (unlockedlevelcount > 4 && unlockedlevelcount < 10) {
			LevelsParent.transform.localPosition = new Vector3 (-1212, LevelsParent.transform.localPosition.y, LevelsParent.transform.localPosition.z);
		} else if(unlockedlevelcount>9 && unlockedlevelcount<=15){
			LevelsParent.transform.localPosition = new Vector3 (-2400, LevelsParent.transform.localPosition.y, LevelsParent.transform.localPosition.z);
		}else{
			LevelsParent.transform.localPosition = new Vector3 (0, LevelsParent.transform.localPosition.y, LevelsParent.transform.localPosition.z);
		}
		unlockedlevelcount = 0;

		// Every fourth opening while fewer than 10 levels are unlocked shows the popup and
		// restarts the count.
		if (PageOpenCount >= 4 && PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK) < 10) {
			PageOpenCount = 0;
			unlockLevelsPopup.SetActive (true);
		} else {
			unlockLevelsPopup.SetActive (false);
		}

		if (PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK) >= 10 && unlockalllevels.activeInHierarchy) {
			unlockalllevels.SetActive (false);
		}
	}

	public static void UNLOCK_ALL_LEVELS()
	{
		// Stores 10, the value at which this page and the fail page hide their unlock-all buttons.
		PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 10);
	}
}
