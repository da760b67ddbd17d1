/*
 * Holds a camera reference; Start and Update do nothing.
 */
using UnityEngine;

public class TruckUpgrade : MonoBehaviour {

	public GameObject Cam;
	void Start () {
	
	}
	
	void Update () {
	
	}
}
