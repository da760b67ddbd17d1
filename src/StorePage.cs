/*
 * Store overlay: OpenPage fills six button labels from PlayerPrefs entries keyed by
 * GameConfigs2018.mee.inappIds_All[0..5], and OnBuyClick hands the chosen index to the purchase
 * manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorePage : MonoBehaviour 
{

	public static StorePage Obj;

	public Text noadstxt, pack1txt, pack2txt, truckstxt, levelstxt, unlockalltxt;

	void Awake()
	{
		Obj = this;
	}

	public void OpenPage()
	{
		this.gameObject.SetActive(true);
		// Without GameConfigs2018.mee the labels keep whatever text they had; with it, a key with
		// no stored value shows BUY. inappIds_All needs at least six entries.
		if(GameConfigs2018.mee)
		{
			noadstxt.text  = PlayerPrefs.GetString(GameConfigs2018.mee.inappIds_All[0], "BUY");
			pack1txt.text  = PlayerPrefs.GetString (GameConfigs2018.mee.inappIds_All[1], "BUY");
			pack2txt.text = PlayerPrefs.GetString (GameConfigs2018.mee.inappIds_All[2], "BUY");
			truckstxt.text = PlayerPrefs.GetString (GameConfigs2018.mee.inappIds_All[3], "BUY");
			levelstxt.text = PlayerPrefs.GetString (GameConfigs2018.mee.inappIds_All[4], "BUY");
			unlockalltxt.text = PlayerPrefs.GetString (GameConfigs2018.mee.inappIds_All[5], "BUY");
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
	

	public void OnMoreGamesClick()
	{
		UIManager.Obj.ShowMoreGames();
	}

	public void OnBackClick()
	{
		// Back uses CloseStore rather than ShowMenu, so the page underneath stays open.
		UIManager.Obj.CloseStore();
	}
	
	/// <summary>
	/// indx goes straight to the purchase manager; the level page uses 4 for unlock-all levels.
	/// Nothing happens when Zenritro_IABManager.mee is absent.
	/// </summary>
	public void OnBuyClick(int indx)
	{
		if (Zenritro_IABManager.mee) {
			Zenritro_IABManager.mee.BUY (indx);
		}
	}

}
