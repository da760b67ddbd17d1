using UnityEngine;

/// <summary>
/// The continue page that IngameManager opens on time up or empty fuel.
/// </summary>
public class ResumePage : MonoBehaviour
{
	public static ResumePage Obj;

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

	public void OnContinueClick ()
	{
		// Bought free resumes go on at once; otherwise a video pays for the continue.
		if (PlayerPrefs.GetString ("freeResumesPurchased") == "true")
		{
			onVideoSucess ();
		}
		else
		{
			GameConfigs2018.mee.showAnyRewardedVideo (GTARewardType.fullhealthresume);
		}
	}

	public void onVideoSucess ()
	{
		// A free-resumes purchase restored in the menu has no level to go on with.
		if (IngameManager.Instance)
		{
			IngameManager.Instance.addlife ();
		}
	}

	public void OnNoThanksClick ()
	{
		IngameManager.Instance.ShowLevelFail ();
	}
}
