using UnityEngine;

public class AnimationHandler : MonoBehaviour {

	public Animator anim_Char;
	public AnimationHandler Instance;

	// Use this for initialization
	void Start () {

		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void RandomIdle()
	{
		// Integer Random.Range excludes its upper bound, so IdleType is 0, 1 or 2.
		int Rand = Random.Range (0, 3);

		anim_Char.SetInteger("IdleType", Rand);
		anim_Char.SetTrigger ("Idle");

	}

	public void WalkToCar()
	{
		anim_Char.SetTrigger ("WalkState");
	}
}
