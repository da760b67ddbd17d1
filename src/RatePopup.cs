using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour
{
	public static RatePopup Instance;
	public Text Title;
	public Text Message;

	void Awake ()
	{
		// The popup starts hidden and is reached through Instance.
		Instance = this;
		gameObject.SetActive (false);
	}

	public void Open (string title, string message)
	{
		gameObject.SetActive (true);
		Title.text = title;
		Message.text = message;
	}

	/// <summary>
	/// Opens the game's store page; MenuPage.OpenPage hides its rate button once "rated" is "true".
	/// </summary>
	public void OnRateClick ()
	{
		Application.OpenURL ("market://details?id=" + GameConfigs2018.packageName);
		PlayerPrefs.SetString ("rated", "true");
		OnLaterClick ();
	}

	public void OnLaterClick ()
	{
		gameObject.SetActive (false);
	}
}
