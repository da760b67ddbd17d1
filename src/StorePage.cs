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
		// Labels show "BUY" until another string is stored under each product key. They refresh
		// only when GameConfigs2018.mee exists.
		if(GameConfigs2018.mee)
		{
			noadstxt.text  = PlayerPrefs.GetString("com.elvomex.transporter3d.noads", "BUY");
			pack1txt.text  = PlayerPrefs.GetString ("com.elvomex.transporter3d.pack1", "BUY");
			pack2txt.text = PlayerPrefs.GetString ("com.elvomex.transporter3d.pack2", "BUY");
			truckstxt.text = PlayerPrefs.GetString ("com.elvomex.transporter3d.unlockalltrucks", "BUY");
			levelstxt.text = PlayerPrefs.GetString ("com.elvomex.transporter3d.unlockalllevels", "BUY");
			unlockalltxt.text = PlayerPrefs.GetString ("com.elvomex.transporter3d.unlockalltrucksandlevels", "BUY");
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
