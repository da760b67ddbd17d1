using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's coins in the Text on its object.
/// </summary>
public class Coinsshow : MonoBehaviour
{
	public static Coinsshow Obj;

	void Awake ()
	{
		Obj = this;
		UpdateMyCoins ();
	}

	public void UpdateMyCoins ()
	{
		GetComponent<Text> ().text = StoreManager.GET_COINS ().ToString ();
	}
}
