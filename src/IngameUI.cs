/*
 * In-game control overlay: it swaps between two steering control sets, tells RCC_MobileButtons to
 * match, and forwards the camera, pause, complete and fail buttons to RCC_Camera and UIManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class IngameUI : MonoBehaviour {
	public static IngameUI Obj;
	
	public GameObject controls1;
	public GameObject controls2;
	
	void Awake ()
	{
		Obj = this;

	}
	
	public void OpenPage ()
	{
		gameObject.SetActive (true);
		// Opening always starts on the second control set, whatever was chosen before.
		controls1.SetActive (false);
		controls2.SetActive (true);
	}

	void PageAnims ()
	{
	}

	public void ChangeSteering ()
	{
		if (controls1.activeInHierarchy) {
			controls1.SetActive (false);
			controls2.SetActive (true);
		} else {
			controls1.SetActive (true);
			controls2.SetActive (false);
		}

		RCC_MobileButtons.Obj.ChangeControl();
	
	}

	public void ClosePage ()
	{
		gameObject.SetActive (false);
	}

	public void ChangeCam ()
	{
		RCC_Camera.instance.ChangeCamera ();
	}

	public void OnPauseClick ()
	{
		UIManager.Obj.ShowPause ();
	}
	

	public void OncompleteClick ()
	{
		Debug.Log("Code OnGo to levelcomplete or fail Click");
		UIManager.Obj.ShowLevelComplete ();
	}
	public void OnfailClick ()
	{
		Debug.Log("Code OnGo to ShowLevelFail or fail Click");
		// The fail button opens the resume page rather than the fail page.
		UIManager.Obj.ShowResume();
	}

}
