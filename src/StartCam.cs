/*
 * Intro camera: Start hides the main camera, MoveCam plays the CamAnim trigger and a second later
 * calls MoveRope on the crane, and ActivateMainCam hands over to the main camera.
 */
using UnityEngine;

public class StartCam : MonoBehaviour 
{
	public GameObject MainCam;
	public GameObject Crane;
	public Transform CamPosi;
	public static StartCam Obj;
	void Start () 
	{
		Obj = this;
		MainCam.SetActive (false);
	}

	public void ActivateMainCam()
	{
		MainCam.SetActive (true);
		this.gameObject.SetActive (false);
	}

    void ChangeCam()
    {
       
    }

	public void MoveCam()
	{		
		this.gameObject.GetComponent<Animator>().SetTrigger("CamAnim");
        Invoke("StartCrane",1.0f);
    }

    void StartCrane()
    {
        Crane.GetComponent<MoveCrane>().MoveRope();
    }

	
	void Update ()
    {

    }


}
