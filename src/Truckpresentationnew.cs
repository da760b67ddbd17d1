/*
 * Plays one fixed move on four trucks per click, rotating the first and third and moving the
 * second and fourth, with the button disabled until downtruckup runs 1.2 seconds later; Trucks
 * needs at least four entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class Truckpresentationnew : MonoBehaviour {

	public GameObject[] Trucks;
	public Button nextbtn;
	int incval;
	int  ptruck;
	int  ntruck;
	void Start () 
	{
		
	}

	public void onNextClick()
	{

		Debug.Log ("HJHJHJHJHJHJHJ");

		Invoke("downtruckup",1.2f);
		nextbtn.interactable = false;
		iTween.RotateTo(Trucks[0],iTween.Hash("y",-180,"time",1,"islocal",true));
		iTween.MoveTo(Trucks[1],iTween.Hash("y",-3.5f,"time",1,"islocal",true));
		iTween.RotateTo(Trucks[2],iTween.Hash("y",180,"time",1,"islocal",true));
		iTween.MoveTo(Trucks[3],iTween.Hash("y",5.3f,"time",1,"islocal",true));
	}

	void downtruckup()
	{
		nextbtn.interactable = true;


	}
}
