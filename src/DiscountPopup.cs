using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The discount offer. Its buy button is Zenritro_ActionsForAllPrefabs.BUYDISC on the same object.
/// </summary>
public class DiscountPopup : MonoBehaviour
{
	public static DiscountPopup Instance;
	public Text Title;
	public Text Message;

	void Awake ()
	{
		Instance = this;
		gameObject.SetActive (false);
	}

	public void Open (string title, string message)
	{
		gameObject.SetActive (true);
		Title.text = title;
		Message.text = message;
	}

	public void OnCloseClick ()
	{
		gameObject.SetActive (false);
	}
}
