using UnityEngine;

public class PausePage : MonoBehaviour
{
	public void OpenPage ()
	{
		gameObject.SetActive (true);
		// UIManager.CloseResume sets the time scale back on the next page switch.
		Time.timeScale = 0;
	}

	public void ClosePage ()
	{
		gameObject.SetActive (false);
	}

	public void OnResumeClick ()
	{
		UIManager.Obj.ShowIngame ();
	}

	public void OnHomeClick ()
	{
		UIManager.Obj.ShowMenu ();
	}
}
