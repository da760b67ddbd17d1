/*
 * A help popup, reachable through the static Obj, whose show methods fill the title and body for
 * fuel warnings; Close hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Help : MonoBehaviour {
	public Text Tittel;
	public Text HelpText;
	
	public static Help Obj;
	
	void Awake ()
	{
		Obj = this;
		gameObject.SetActive (true);
	}
	
	public void Close ()
	{
		// Resets the time scale to 1, which resumes gameplay if it was paused.
		Time.timeScale = 1;
		gameObject.SetActive (false);
	}

	public void ShowFuelStartHElp()
	{
		gameObject.SetActive (true);
		Tittel.text = "LOW FUEL";
		HelpText.text = "Fillup your fuel tank \n to resume drive!";
	}
	public void ShowFuelEndHElp()
	{
		gameObject.SetActive (true);
		Tittel.text = "FULL TANK";
		HelpText.text = "Fuel tank full! \n Resume journey now.";
	}
	// Update is called once per frame
	void Update () {
	
	}
}
