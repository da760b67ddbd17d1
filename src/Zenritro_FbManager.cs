/*
 * Initializes the Facebook SDK in Awake if it is not already running, and logs an app activation
 * at startup and each time the app resumes from pause.
 */
using UnityEngine;

using Facebook.Unity;


public class Zenritro_FbManager : MonoBehaviour
{

	void Awake ()
	{
		if (FB.IsInitialized) 
		{
			FB.ActivateApp ();
		}
		else 
		{
			FB.Init (()=>
			{
				FB.ActivateApp ();
				Zenritro_Utils2018.jarToast ("2Fb activated..", true, true);
			});
		}
	}

	void OnApplicationPause (bool pauseStatus)
	{
		if (!pauseStatus) {
			if (FB.IsInitialized) {
				FB.ActivateApp ();
			} 
		}
	}
}
