using UnityEngine;

/// <summary>
/// The more-games panel. Its games are Zenritro_ActionsForAllPrefabs.ShowGame on the same object.
/// </summary>
public class ExitAdPopup : MonoBehaviour
{
	void Awake ()
	{
		// The panel is in each scene and the config object is kept, so the panel hands itself on.
		GameConfigs2018.mee.exitAdMee = this;
		gameObject.SetActive (false);
	}

	public void ONorOff (bool show)
	{
		gameObject.SetActive (show);
	}
}
