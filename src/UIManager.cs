/*
 * Central page switcher with a static Obj set in Start: most Show methods call hideAll to close
 * the pages, open one and, for some pages, request a rotation ad from GameConfigs2018.mee with the
 * current level. The static isfromingame flag outlives a scene load and tells Start in the UI
 * scene whether to open level select or the menu. The store opens over the current page, and
 * isupgradeopen lets it hide and restore the 3D upgrade view around it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Static so it survives SceneManager.LoadScene; Start clears it once read.
    /// </summary>
    public static bool isfromingame = false;
	public MenuPage _menupage;
	public LevelFailPage _levelfail;
	public LevelCompletePage _levelcomplete;
	public StorePage _storepage;
	public SettingsPage _settingsPage;
	public PausePage _pausepage;
	public ResumePage _resumepage;
	public SelectlevelPage _selectlevelpage;
	public UpgradePage _upgradepage;
	public IngameUI _ingameui;
	public TaskPage _taskpage;
	public Loadingpopup _loadingage;
	public Help _helppage;
	public GameObject Instructions;

	public static	bool isupgradeopen=false;
	public static UIManager Obj;

	/// <summary>
	/// Limits the menu ad to the first ShowMenu on this instance.
	/// </summary>
	private bool isshowmenudone = false;

	void Start ()
	{
		Obj = this;
		// Start hides the instructions panel, so Instructions must be assigned.
		HideInfo ();
        if (SceneManager.GetActiveScene().name=="UI")
		{
            Debug.Log(UIManager.isfromingame+"==isfromingame");
            if (UIManager.isfromingame)
            {
                UIManager.isfromingame = false;
                ShowLevelSelect();
            }
            else
            {
                ShowMenu();
            }
		}
		else
		{
			// Outside the UI scene the canvas is forced to overlay the screen.
			this.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		}
	}
	/// <summary>
	/// The help page is not closed here. CloseResume is, which resets the time scale on every
	/// switch.
	/// </summary>
	void hideAll()
	{
        CloseMenu ();
		CloseLevelComplete ();
		CloseLevelFail ();
		CloseLevelSelect ();
		ClosePaues ();
		CloseResume ();
		CloseSettings ();
		CloseStore ();
		CloseUpgrade ();
		CloseIngameUI ();
		CloseLoading ();
		CloseTask ();
	}

	public void ShowMenu()
    {
        if (SceneManager.GetActiveScene().name == "UI")
        {
        }
        else
        {
            isshowmenudone =false;
            // LoadScene does not switch scenes immediately, so the pages of the current scene are
            // still closed and opened below.
            SceneManager.LoadScene("UI");
        }
		hideAll();
        _menupage.OpenPage();
        if (isshowmenudone == false)
        {
            isshowmenudone = true;

            if (GameConfigs2018.mee)
            {
                GameConfigs2018.mee.showRotationAds(SelectlevelPage.CurrentLevel, AdsPageType.menu, false);
            }
        }
    }

	public void CloseMenu()
	{
		_menupage.ClosePage();
	}

	public void ShowLevelFail()
	{
		// A fail is ignored once the level is flagged complete, and ShowLevelComplete ignores a
		// completion after a fail, so the two result pages exclude each other.
		if(IngameManager.IsLevelComplete!=true)
		{
			hideAll();
			_levelfail.OpenPage();
			if (GameConfigs2018.mee) 
			{
				GameConfigs2018.mee.showRotationAds (SelectlevelPage.CurrentLevel, AdsPageType.lf, false);
			}
		}

	}

	public void CloseLevelFail()
	{
		_levelfail.ClosePage();	
	}
	
	public void ShowLevelComplete()
	{
		if(IngameManager.IsLevelFail!=true)
		{
			hideAll();
			_levelcomplete.OpenPage();
			if(GameConfigs2018.mee)
			{
				GameConfigs2018.mee.showRotationAds(SelectlevelPage.CurrentLevel, AdsPageType.lc, false);
			}
		}
	}
	
	public void CloseLevelComplete()
	{
		_levelcomplete.ClosePage();	
	}

	public void ShowStore()
	{
	
		// The store does not call hideAll; with the upgrade page open its 3D view is closed first
		// and CloseStore reopens it.
		if (isupgradeopen == true) {
			_upgradepage.closeUpgrde3d();
		}
		_storepage.OpenPage ();
	}

	public void CloseStore()
	{
		_storepage.ClosePage();
		if (isupgradeopen == true) {
			_upgradepage.openUpgrde3d();
		}
	}

	public void ShowSettings()
	{
		hideAll();
		_settingsPage.OpenPage();
	}

	public void CloseSettings()
	{
		_settingsPage.ClosePage ();
	}

	public void ShowPause()
	{
		hideAll();
		_pausepage.OpenPage();
	}

	public void ClosePaues()
	{
		_pausepage.ClosePage ();
	}

	public void ShowResume()
	{
		hideAll();
		_resumepage.OpenPage();
	}

	public void CloseResume()
	{

		Time.timeScale = 1;
		_resumepage.ClosePage ();
	}

	public void ShowLevelSelect()
	{
		hideAll();		
		_selectlevelpage.OpenPage();
		if(GameConfigs2018.mee)
		{
			GameConfigs2018.mee.showRotationAds(SelectlevelPage.CurrentLevel, AdsPageType.upgradeOrLevelSelection, false);
		}
	}

	public void CloseLevelSelect()
	{
		_selectlevelpage.ClosePage();
	}

	public void ShowUpgrade()
	{
		hideAll();		
		// Set before OpenPage and cleared in CloseUpgrade, which hideAll also calls on every page
		// switch.
		isupgradeopen = true;
		_upgradepage.OpenPage();
		if(GameConfigs2018.mee)
		{
			GameConfigs2018.mee.showRotationAds(SelectlevelPage.CurrentLevel, AdsPageType.upgradeOrLevelSelection, false);
		}
	}

	public void CloseUpgrade()
	{
		isupgradeopen = false;
		_upgradepage.ClosePage();
	}

	public void ShowIngame()
	{
		hideAll();
		_ingameui.OpenPage();
		// Level 1 shows the instructions, which ShowInstructions hides again after 4 seconds.
		if (SelectlevelPage.CurrentLevel == 1) {
			ShowInstructions();
		}


		if (GameConfigs2018.mee) 
		{
			GameConfigs2018.mee.showRotationAds (SelectlevelPage.CurrentLevel, AdsPageType.ingame, false);
		}
	}

	public void CloseIngameUI()
	{
		_ingameui.ClosePage ();
	}

	public void ShowTask()
	{
		hideAll();
		_taskpage.OpenPage();


	}
	
	public void CloseTask()
	{
		_taskpage.ClosePage ();
	}
	
	public void ShowLoading()
	{
		hideAll();
		_loadingage.OpenPage();
	}
	
	public void CloseLoading()
	{
		_loadingage.ClosePage ();
	}

	public void HideHelp()
	{
		_helppage.Close();
	}

	public void ShowInstructions()
	{
		Instructions.SetActive (true);
		// Invoke finds HideInfo by name, so renaming that method stops the timer from hiding the
		// panel.
		Invoke ("HideInfo", 4f);
	}

	void HideInfo()
	{
		Instructions.SetActive (false);
	}
	public void ShowMoreGames()
	{
		Debug.LogError ("pls write more games code here");
	}
	void Update ()
	{	
	}
}
