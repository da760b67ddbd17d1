/*
 * Switches off or on the Animator of each listed tyre to stop or start wheel spin; Awake stops
 * them so wheels begin still.
 */
using UnityEngine;
using System.Collections.Generic;

public class TyreRotation : MonoBehaviour {

	public Transform Tvehicle;
	public hoMove _homve;
	public List<Transform> myTyre = new List<Transform>();

	void Awake()
	{
		StopWheelRotation();
	}

	public void StopWheelRotation()
	{
		// Tyres without an Animator are skipped.
		for(int i = 0; i < myTyre.Count; i++)
		if(myTyre[i].GetComponent<Animator>())
		{myTyre[i].GetComponent<Animator>().enabled = false;}
	}

	public void StartWheelRotation()
	{
		for(int i = 0; i < myTyre.Count; i++)
		if(myTyre[i].GetComponent<Animator>())
		{myTyre[i].GetComponent<Animator>().enabled = true;}
	}

	void Start () {
	
	}
	
	void Update () {}
}
