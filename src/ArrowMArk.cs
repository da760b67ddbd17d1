/*
 * Blinks go_arrow forever: a coroutine started in Start hides then shows it, waiting Delay seconds
 * before each.
 */
using UnityEngine;
using System.Collections;

public class ArrowMArk : MonoBehaviour {
	public GameObject go_arrow;
	public float Delay;

	// Use this for initialization
	void Start () {
		 StartCoroutine(ArrowGlimp());
	}
	
	 IEnumerator ArrowGlimp() {
            while(true) {
                
				// With Delay 0.5, one off-on cycle takes one second.
				yield return new WaitForSeconds(Delay);
                go_arrow.SetActive(false);
				yield return new WaitForSeconds(Delay);
				
				go_arrow.SetActive(true);
            }
    }
}
