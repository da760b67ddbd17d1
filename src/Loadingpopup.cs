/*
 * A loading popup, reachable through the static Obj, shown and hidden by turning its object on and
 * off.
 */
using UnityEngine;

public class Loadingpopup : MonoBehaviour {

	public static Loadingpopup Obj;
	
	void Awake ()
	{
		Obj = this;
	}
	
	public void OpenPage ()
	{
		gameObject.SetActive (true);

	}
	
	
	public void ClosePage ()
	{
		gameObject.SetActive (false);
	}
}
