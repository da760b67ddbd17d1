/*
 * Keeps the most recently woken popup in Instance, and CloseMe hides that popup's object.
 */
using UnityEngine;

public class WatchVideoPop : MonoBehaviour
{
	public static WatchVideoPop Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void CloseMe ()
	{
		gameObject.SetActive (false);
	}
}
