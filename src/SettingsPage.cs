/*
 * Keeps the sound setting as the string "true" or "false" in PlayerPrefs, seeding "true" on first
 * run; CheckSound applies it by swapping the button sprite and setting AudioListener.volume to 1
 * or 0, and the other buttons route through UIManager.Obj.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPage : MonoBehaviour
{
	public static SettingsPage Obj;
	public Image SoundImg;
	public Sprite SoundOn;
	public Sprite SOundOff;

	void  Awake()
	{
		Obj = this;
		if (!PlayerPrefs.HasKey (StoreManager.ISPLAYING_SOUND)) 
		{
			PlayerPrefs.SetString (StoreManager.ISPLAYING_SOUND, "true");
		}
		CheckSound ();
	}

	public void OpenPage()
	{
		this.gameObject.SetActive(true);	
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
	
	public void OnShareClick()
	{
		print("Code for OnShareClick");

	}

	public void OnStoreClick()
	{
		UIManager.Obj.ShowStore();
	}

	public void OnSoundClick()
	{	
		// Toggles only between the two known strings; any other stored value is left as it is, and
		// CheckSound then changes nothing.
		if (PlayerPrefs.GetString (StoreManager.ISPLAYING_SOUND) == "true") {
			PlayerPrefs.SetString (StoreManager.ISPLAYING_SOUND, "false");
		} else if (PlayerPrefs.GetString (StoreManager.ISPLAYING_SOUND) == "false") {
			PlayerPrefs.SetString (StoreManager.ISPLAYING_SOUND, "true");
		}
		CheckSound ();
	}

	void CheckSound()
	{
		if (PlayerPrefs.GetString (StoreManager.ISPLAYING_SOUND) == "true") {
			if (SoundImg != null) {SoundImg.sprite = SoundOn;}
			// AudioListener.volume is global, so this mutes or unmutes all audio.
			AudioListener.volume = 1;
		} else if (PlayerPrefs.GetString (StoreManager.ISPLAYING_SOUND) == "false") {
			if (SoundImg != null) {SoundImg.sprite = SOundOff;}
			AudioListener.volume = 0;
        }		
	}
}
