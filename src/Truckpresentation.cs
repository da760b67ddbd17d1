/*
 * Cycles trucks in a showcase: onNextClick drops the current truck to y -12 and raises the next,
 * wrapping to 0, then 1.2 seconds later downtruckup parks the old one at y 9, hides it and
 * re-enables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Truckpresentation : MonoBehaviour {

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
        ptruck = incval;
        Trucks[ptruck].SetActive(true);
        iTween.MoveTo(Trucks[ptruck],iTween.Hash("y",-12,"time",1,"islocal",true));

        incval++;
        if (incval == Trucks.Length)
        {
            incval = 0;
        }
        ntruck = incval;
        Trucks[ntruck].SetActive(true);
        iTween.MoveTo(Trucks[ntruck], iTween.Hash("y", -3.5f, "time", 1, "islocal", true));


        Invoke("downtruckup",1.2f);
        // Blocking the button keeps ptruck from being overwritten before downtruckup runs.
        nextbtn.interactable = false;
    }

    void downtruckup()
    {
        Trucks[ptruck].transform.localPosition = new Vector3(Trucks[incval].transform.localPosition.x, 9.0f, Trucks[incval].transform.localPosition.z);
        Trucks[ptruck].SetActive(false);
        nextbtn.interactable = true;
    }
}
