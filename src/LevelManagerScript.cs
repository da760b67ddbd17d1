using UnityEngine;

public class LevelManagerScript : MonoBehaviour
{
	public static LevelManagerScript Instance;

	/// <summary>
	/// The score for each of the ten levels, indexed by level - 1.
	/// </summary>
	public int[] LevelReward = { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };

	public GameObject[] Trucks;
	public GameObject _goPlayerCar;

	void Awake ()
	{
		Instance = this;
		// The truck chosen on the upgrade page is the one in play; the others are hidden.
		for (int i = 0; i < Trucks.Length; i++)
		{
			Trucks [i].SetActive (i == UpgradePage.CurrentTruck);
		}
		_goPlayerCar = Trucks [UpgradePage.CurrentTruck];
	}
}
