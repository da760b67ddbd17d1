/*
 * Moves the crane along its own z axis and turns its base, driven by the arrow keys or by touches
 * that hit named button colliders seen through a UI camera. Start finds the UI camera and two
 * blocker objects by scene name, publishes the instance and lowers the hydraulic joint. Each
 * frame, Update first clamps world z between the blockers' z positions and then applies this
 * frame's input. Update reads both blockers every frame, so they must exist in the scene, and
 * touch input also needs the UI camera.
 */
using UnityEngine;

public class CranePhysics : MonoBehaviour {
	Camera CraneUicam;
	public GameObject MachineBase;

	public GameObject Hydrolics;
	Transform FrontBlocker;
	Transform BackBlocker;
	public Transform[] CamPoints;

	Ray ray;
	RaycastHit hit;

	public GameObject[] Colliders;

	public static CranePhysics Instance;

	void Start ()
	{
		if (GameObject.Find("CraneControlsCam"))
		{
		CraneUicam = GameObject.Find ("CraneControlsCam").GetComponent<Camera> ();
		CraneUicam.enabled = true;
		}
		Instance = this;
		// The crane starts with the hydraulics lowered, at the same 2.5 degree local x angle that
		// JointPosDown always tweens to.
		JointPosDown ();
		if (GameObject.Find ("FrontBlocker"))
		{
		FrontBlocker = GameObject.Find ("FrontBlocker").transform;
		}
		if (GameObject.Find ("BackBlocker"))
		{
		BackBlocker = GameObject.Find ("BackBlocker").transform;
		}



		// Invoke looks the method up by its string name, so renaming changeSound stops this call
		// from finding it.
		Invoke ("changeSound", 2);
	}

	void changeSound()
	{
	}

	public void JointPosUp()
	{
		// Tweens the local x rotation of Hydrolics to 9 degrees over 0.3 s at constant speed;
		// because islocal is set, the angle is relative to the parent.
		iTween.RotateTo (Hydrolics, iTween.Hash (	  "x", 9f, 
			"time", 0.3f,
			"easeType", iTween.EaseType.linear,
			"islocal", true
		));
	}

	public void JointPosDown()
	{

		iTween.RotateTo (Hydrolics, iTween.Hash (	  "x", 2.5f, 
			"time", 0.3f,
			"easeType", iTween.EaseType.linear ,
			"islocal", true
		));
	}

	public void DisableAllColliders()
	{
		// Entries with no Collider component are skipped, but every entry itself must be assigned.
		for(int i = 0; i < Colliders.Length; i++)
		{
			if (Colliders[i].GetComponent<Collider>())
			{
				Colliders [i].GetComponent<Collider> ().enabled = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {

		// The clamp runs before this frame's movement, so the crane can pass a blocker by one
		// frame's step and is pulled back on the next frame.
		float FrontPos = FrontBlocker.position.z;
		float BackPos = BackBlocker.position.z;

		transform.position = new Vector3 (transform.position.x, transform.position.y, 
			Mathf.Clamp(transform.position.z,	FrontPos,
				BackPos));
		
if ( Input.GetKey (KeyCode.UpArrow)) {
			
			// Translate works in local space by default, so Up moves along the crane's own -z at 5
			// units per second; with a smoothed delta of 0.02 s, that is 0.1 units per frame.
			transform.Translate (Vector3.back *5*  Time.smoothDeltaTime);
        }

        if ( Input.GetKey (KeyCode.DownArrow)) {
            
            transform.Translate (Vector3.forward *5*  Time.smoothDeltaTime);
        }

        if ( Input.GetKey (KeyCode.RightArrow)) {
			// The keyboard turns the base at 100 degrees per second, while the touch buttons below
			// turn it at 150.
			MachineBase.transform.Rotate (100*  Vector3.up * Time.smoothDeltaTime);
		}

		if (Input.GetKey (KeyCode.LeftArrow)) {
			
			MachineBase.transform.Rotate (100*  Vector3.down * Time.smoothDeltaTime);
        }

		if (Input.touchCount > 0) {
			// Every touch that qualifies adds its own step, so two fingers on the same button move
			// the crane twice as far per frame.
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) {

					// The ray is cast from CraneUicam, so the button colliders must be visible to
					// that camera; a hit on a collider with any other name does nothing.
					ray = CraneUicam.ScreenPointToRay (touch.position);
					if (Physics.Raycast (ray, out hit)) {
						string name = hit.collider.name;
						if (name == "Up") {
							
							transform.Translate (Vector3.back *5*  Time.smoothDeltaTime);
						}
						if (name == "Down") {
                            
							transform.Translate (Vector3.forward *5*  Time.smoothDeltaTime);
						}

						if (name == "Right") {
							MachineBase.transform.Rotate (150*  Vector3.up * Time.smoothDeltaTime);
						}

						if (name == "Left") {
							MachineBase.transform.Rotate (150*  Vector3.down * Time.smoothDeltaTime);
						}

					}

				}

			}
		}
		}

}
