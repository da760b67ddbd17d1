/*
 * Only publishes the instance as the static mee in Start.
 */
using UnityEngine;

public class Zenritro_InApps_IOSManager : MonoBehaviour {

	public static Zenritro_InApps_IOSManager mee;


	void Start () {

		mee = this;

    }
}
