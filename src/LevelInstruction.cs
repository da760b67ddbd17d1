/*
 * When entered, this trigger shows its instruction object with a punch effect, then hides both
 * after displaytime seconds.
 */
using UnityEngine;

public class LevelInstruction : MonoBehaviour {

	public GameObject InstructionObj;
	public float displaytime=2;
	
	// Use this for initialization
	void Start () {
		if (InstructionObj) {
			InstructionObj.SetActive(false);
			// The trigger's own mesh is hidden only when an instruction is assigned.
			GetComponent<MeshRenderer>().enabled= false;
		}
	}
	
	void OnTriggerEnter () {
		InstructionObj.SetActive(true);
		iTween.PunchScale (InstructionObj, iTween.Hash ("x", 1.1, "time", 0.5,"delay",0.4,"islocal",true));
		Invoke("closeinstruction",displaytime);
	}

	void closeinstruction ()
	{
		gameObject.SetActive(false);
		InstructionObj.SetActive(false);
	}

}
