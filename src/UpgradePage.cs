/*
 * Truck selection and purchase screen: it browses the Trucks array with wrapping next and previous
 * buttons, shows one truck at a time with its stat bars, and toggles buy or play based on
 * per-truck PlayerPrefs strings keyed by StoreManager.BikeUnlock. The static CurrentTruck carries
 * the chosen index into the gameplay scene that OnGoClick loads. On the fourth or later opening,
 * while any truck is still locked, a popup offers to unlock them all. When the coin check in
 * OnBuybtnClick fails, it falls back to in-app purchase index 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class UpgradePage : MonoBehaviour
{
	public GameObject[] Trucks;
	public Button nextbtn;
	public Button prevbtn;
	public GameObject PlayBtn;
	public GameObject buybtn;
	public GameObject UnlockAllTrucksBtn;
	public GameObject upgrade3d;
	public GameObject UnlockTrucksPopup;

	public Image enginepower;
	public Image gear;
	public Image axel;
	public Image torque;
	public Text BikeCost;

	int CheckUnlockTruckCount;

	public static UpgradePage Obj;
	/// <summary>
	/// Static, so openings are counted across reloads of this page; the count resets to zero only
	/// when the unlock popup is shown.
	/// </summary>
	static int PageOpenCount = 0;
	/// <summary>
	/// First-run defaults, with only truck 0 unlocked; CheckBikeStatus indexes this array with the
	/// same i as StoreManager.BikeUnlock, so that array must hold no more than ten keys.
	/// </summary>
	string[] unlockBikes = { "Unlock", "Lock", "Lock", "Lock", "Lock", "Lock", "Lock", "Lock", "Lock", "Lock" };
	public static int CurrentTruck = 0;
	/// <summary>
	/// incval is the index of the truck on screen; ptruck and ntruck record the index before and
	/// after each step.
	/// </summary>
	int incval = 0, ptruck = 0, ntruck = 0;
	void Awake()
	{
		
		Obj = this;
	}
	// Use this for initialization
	void Start()
	{
		BikeCost.text = "Bought";
		CheckUnlockTruckCount = 0;
		CheckBikeStatus();
	}
	public void OpenPage()
	{
		openUpgrde3d();
		this.gameObject.SetActive(true);
		UnlockTrucksPopup.SetActive(false);
		// The count is raised before CheckBikeStatus runs, so it is the fourth call to OpenPage
		// that can raise the popup hidden just above.
		PageOpenCount++;
		// Shows the chosen truck, which CurrentTruck keeps across scene loads.
		incval = CurrentTruck;
		CheckBikeStatus();

		showTruck(incval);
	}
	void showTruck(int st)
	{

		for (int i = 0; i < Trucks.Length; i++)
		{
			Trucks[i].SetActive(false);
		}

		// st must be a valid index into Trucks, because every truck is hidden first and only this
		// one is shown again.
		Trucks[st].SetActive(true);
	}
	public void ClosePage()
	{
		closeUpgrde3d();
		this.gameObject.SetActive(false);
	}

	public void closeUpgrde3d()
	{
		if (upgrade3d != null)
		{
			upgrade3d.SetActive(false);
		}
	}
	public void openUpgrde3d()
	{
		if (upgrade3d != null)
		{
			upgrade3d.SetActive(true);
		}
	}
	public void OnHomeClick()
	{
		UIManager.Obj.ShowMenu();
	}
	public void OnMoreGamesClick()
	{
		UIManager.Obj.ShowMoreGames();
	}
	public void OnBackClick()
	{
		UIManager.Obj.ShowLevelSelect();
	}
	public void OnUnlockAllTrucksClick()
	{
		if (Zenritro_IABManager.mee)
		{
			Zenritro_IABManager.mee.BUY (3);
		}
	}
	public void OnStoreClick()
	{
		UIManager.Obj.ShowStore();
	}
	public void OnGoClick()
	{
		Debug.Log("CurrentTruck :: " + CurrentTruck);
		UIManager.Obj.ShowLoading();
		SceneManager.LoadScene("theme_01SR");
	}
	public void OnBuybtnClick()
	{
		// The price is looked up by the truck on screen, and the unlock is stored under the same
		// index's key so that later status checks read it back.
		if (StoreManager.CHECK_AND_DEDUCTCOINS(StoreManager.BikeCost[incval]))
		{
			PlayBtn.SetActive(true);
			buybtn.SetActive(false);
			PlayerPrefs.SetString(StoreManager.BikeUnlock[incval], "Unlock");
			BikeCost.text = "Bought";
			Coinsshow.Obj.UpdateMyCoins();
		}
		else
		{
			OnUnlockAllTrucksClick();
		}
	}

	public void onNextClick()
	{

		ptruck = incval;
		incval++;

		// Wraps forward; with five trucks, Next from index 4 goes to 0.
		if (incval == Trucks.Length)
		{
			incval = 0;
		}

		ntruck = incval;
		showTruck(incval);

		// Both arrows stay disabled for 0.7 s and are re-enabled when downtruckup runs, which
		// Invoke finds by its name.
		Invoke("downtruckup", 0.7f);
		nextbtn.interactable = false;
		prevbtn.interactable = false;

		CurrentTruck = incval;
		CheckBikeStatus();
	}

	public void onPrevClick()
	{

		ptruck = incval;
		incval--;
		if (incval < 0)
		{

			// Wraps backward; Prev from index 0 goes to the last truck.
			incval = Trucks.Length - 1;
		}
		ntruck = incval;

		showTruck(incval);

		Invoke("downtruckup", 0.7f);

		nextbtn.interactable = false;
		prevbtn.interactable = false;

		CurrentTruck = incval;
		CheckBikeStatus();
	}

	/// <summary>
	/// Each value is an Image fillAmount from 0 to 1; an index above 4 matches no case, so the bars
	/// keep their previous fill.
	/// </summary>
	void setTruckSpecifications(int trucknum = 0)
	{
		switch (trucknum)
		{
		case 0:

			enginepower.fillAmount = 0.5f;
			gear.fillAmount = 0.4f;
			axel.fillAmount = 0.45f;
			torque.fillAmount = 0.3f;

			break;
		case 1:

			enginepower.fillAmount = 0.6f;
			gear.fillAmount = 0.4f;
			axel.fillAmount = 0.55f;
			torque.fillAmount = 0.6f;

			break;
		case 2:

			enginepower.fillAmount = 0.5f;
			gear.fillAmount = 0.5f;
			axel.fillAmount = 0.58f;
			torque.fillAmount = 0.6f;

			break;
		case 3:

			enginepower.fillAmount = 0.7f;
			gear.fillAmount = 0.6f;
			axel.fillAmount = 0.7f;
			torque.fillAmount = 0.8f;

			break;
		case 4:

			enginepower.fillAmount = 0.8f;
			gear.fillAmount = 0.8f;
			axel.fillAmount = 0.7f;
			torque.fillAmount = 0.9f;

			break;
		}
	}

	public void CheckBikeStatus()
	{
		CheckUnlockTruckCount = 0;
		// Missing keys are seeded from the defaults, while existing keys overwrite the local
		// default; each key that reads Unlock is counted.
		for (int i = 0; i < StoreManager.BikeUnlock.Length; i++)
		{
			if (!PlayerPrefs.HasKey(StoreManager.BikeUnlock[i]))
			{
                PlayerPrefs.SetString(StoreManager.BikeUnlock[i], unlockBikes[i]);
			}
			else
			{
				unlockBikes[i] = PlayerPrefs.GetString(StoreManager.BikeUnlock[i]);

			}

			if (PlayerPrefs.GetString(StoreManager.BikeUnlock[i]) == "Unlock")
			{
				CheckUnlockTruckCount++;
            }
		}
		if (CheckUnlockTruckCount == StoreManager.BikeUnlock.Length)
		{
			UnlockAllTrucksBtn.SetActive(false);
		}
		else
		{
			UnlockAllTrucksBtn.SetActive(true);
		}

		// For example, on the fourth opening with 2 of 5 trucks unlocked, the popup shows and the
		// counter drops back to 0. Once every truck is unlocked, the counter keeps rising but the
		// popup stays hidden.
		if (PageOpenCount >= 4 && CheckUnlockTruckCount != StoreManager.BikeUnlock.Length)
		{
			PageOpenCount = 0;
			UnlockTrucksPopup.SetActive(true);
		}
		else
		{
			UnlockTrucksPopup.SetActive(false);
		}
		CheckBikeLockStatus();
		setTruckSpecifications(incval);
	}

	void CheckBikeLockStatus()
	{
		// A stored value other than Unlock or Lock matches neither branch and leaves the price and
		// buttons as they were.
		if (PlayerPrefs.GetString(StoreManager.BikeUnlock[incval]) == "Unlock")
		{
            BikeCost.text = "Bought";
			PlayBtn.SetActive(true);
			buybtn.SetActive(false);


		}
		else if (PlayerPrefs.GetString(StoreManager.BikeUnlock[incval]) == "Lock")
		{
            BikeCost.text = "$ " + StoreManager.BikeCost[incval].ToString();
			PlayBtn.SetActive(false);
			buybtn.SetActive(true);

		}
	}
		


	void downtruckup()
	{
		nextbtn.interactable = true;
		prevbtn.interactable = true;
	}
    public void CloseUnlockPopup()
    {
        UnlockTrucksPopup.SetActive(false);
    }

    /// <summary>
    /// This only writes the prefs; the page's buttons change the next time CheckBikeStatus runs.
    /// </summary>
    public static void UNLOCKALLTRUCKS()
    {
        for (int i = 0; i < StoreManager.BikeUnlock.Length; i++)
        {           
            PlayerPrefs.SetString(StoreManager.BikeUnlock[i], "Unlock");           
        }
    }

}
