/*
 * Scrolls this object and path2 toward negative z each frame, wrapping each back once past its
 * limit so the pieces loop.
 */
using UnityEngine;

public class LoopingPath : MonoBehaviour {
	private Vector3 offset;

	public GameObject path2;
	public float speed=0.5f;
	// Use this for initialization
	void Start () {
		offset = new Vector3(0,0,speed);
	}
	
	// Update is called once per frame
	void Update () {
		// The step is applied per frame, so the scroll speed depends on the frame rate.
		transform.position -= offset;
		path2.transform.position-= offset;
		if(transform.position.z < 0)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y, 272.5f);	
		}

		if(path2.transform.position.z < -272.5f)
		{
			path2.transform.position = new Vector3(path2.transform.position.x,path2.transform.position.y, 0);	
		}
	}
}
