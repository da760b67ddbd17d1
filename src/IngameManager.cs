/*
 * Runs one level's HUD. Start resets the shared static flags, fine and fuel, then picks the goods;
 * Update counts down a 120 second timer. When time or fuel runs out, a LevelFailPage flag is set
 * and the game pauses on the continue page; addlife restores whichever ran out. Complete and fail
 * fire once each, destroy the player car and hand the screen to UIManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IngameManager : MonoBehaviour {

	public static IngameManager Instance;

	public Text GameplayTimer;

	public Text Gametask;
	public Text DeductAmount;

	public Image FuelBar;

    [Header("In GAME HUD")]
    public GameObject TargetPage;
	[Header("Pause component:")]
	public GameObject PausePage;
	
	[Header("Level faild components")]
	public GameObject PreFaiPage;
    public GameObject LevelFaiPage;

	[Header("Level completed components")]
	public GameObject LevelcompletePage;
	
	//lavel time
	int min = 0;
	int sec = 0;

	public GameObject[] SlectGoods;
	//Level Time
	float TimeLeft;
	float LevelTargetAmount;
	public static int FineAmount;
	public static bool IsLevelComplete;
	public static bool IsLevelFail;
	/// <summary>
	/// Static, so other scripts can read it; Start sets it back to 100 for each level.
	/// </summary>
	public static float FuelAmount= 100;
	
	//---------------------------
	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		FineAmount = 0;
		IsLevelComplete = false;
		IsLevelFail = false;
		LevelFailPage.isTimeUP = false;
		LevelFailPage.isoutofFuel = false;
		LevelFailPage.isGoodsFallDown = false;
		FuelAmount = 100;
		TimeLeft = 120;
		Invoke ("ShowTarget", 0.2f);
	}

	public void CheckFuel (float val)
	{
		// While the bar is above 5 percent it follows val. At or below that, val is ignored and
		// out-of-fuel is flagged, and the continue page opens only if the level has not already
		// ended.
		if (FuelBar.fillAmount > 0.05f) {
			FuelBar.fillAmount = val;
		} else {
			LevelFailPage.isoutofFuel = true;
			if ((!IsLevelFail)&&(!IsLevelComplete)) {
				ShowContinuePage ();
			}
		}
	}

	public void addlife ()
	{
		// Fuel comes first: if both fuel and time ran out, only the tank is refilled.
		if (LevelFailPage.isoutofFuel) {
			FuelBar.fillAmount = 1f;
			FuelAmount = 100;
		}else if(TimeLeft <= 0)
		{
			TimeLeft= 60;
		}

		LevelFailPage.isTimeUP = false;
		LevelFailPage.isoutofFuel = false;	
		UIManager.Obj.ShowIngame();
	}

	public void ShowTarget ()
	{
		// The task page's level carries the goods chosen there; the others carry goods 0.
		SelectGoodsItem (SceneManager.GetActiveScene ().name == "theme_01kk" ? TaskPage.goodsselectednumber : 0);
		CloseTarget ();
	}

	public IEnumerator ShowDeductAmount ()
	{
		yield return new WaitForSeconds (0.2f);
		if (DeductAmount != null) {
			DeductAmount.text = " CRASH FINE\n-100 $";
			FineAmount += 100;
		}
		yield return new WaitForSeconds (1.5f);
		if (DeductAmount != null) {
			DeductAmount.text =string.Empty;
		}
	}
	
	public void ShowLevelComplete ()
	{
		if (!IsLevelComplete) {
			Destroy (LevelManagerScript.Instance._goPlayerCar);
			IsLevelComplete = true;
			UIManager.Obj.ShowLevelComplete ();
		}
	}
	
	public void ShowLevelFail ()
	{
		if (!IsLevelFail) {
			Destroy (LevelManagerScript.Instance._goPlayerCar);
			IsLevelFail = true;
			UIManager.Obj.ShowLevelFail ();
		}
	}
	
	public void ShowContinuePage ()
	{
		UIManager.Obj.ShowResume ();
		// Freezes the game; Help.Close is one place that sets the time scale back to 1.
		Time.timeScale = 0;
	}
	
	//_________________time pause game
	//________________Show Pause menu///
	public void ShowPausePage ()
	{
		UIManager.Obj.ShowPause ();
	}
	//_____________________
	public void CloseTarget ()
	{
		if (StartCam.Obj) {
			StartCam.Obj.MoveCam ();
		}
		UIManager.Obj.ShowIngame ();
		TargetPage.SetActive (false);
	}

	public void SetTimer ()
	{
	
	}

	public void SelectGoodsItem (int Index)
	{
		Debug.Log ("select goods " + Index);
		for (int i = 0; i < SlectGoods.Length; i++) {
			SlectGoods [i].SetActive (false);
		}
		// Index must be within SlectGoods. It is also stored in MoveCrane.goodsIndex, which
		// LevelCompletePage uses to work out the reward.
		SlectGoods [Index].SetActive (true);
        MoveCrane.goodsIndex = Index;
		
		if (MoveCrane.Obj) {
			MoveCrane.Obj.ChangeGoods ();
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (TimeLeft > 0 && !IsLevelFail && !IsLevelComplete) {
			TimeLeft -= Time.deltaTime;
			// Rounding up keeps 00:00 off the display while time remains; for example, 75.3
			// seconds becomes 76 and shows as 01:16.
			min= Mathf.CeilToInt (TimeLeft) / 60;
			sec= Mathf.CeilToInt (TimeLeft) % 60;
			GameplayTimer.text = min.ToString ("00") + ":" + sec.ToString ("00");
			// Both are zero only once the rounded time is 0, which is when TimeLeft has reached
			// zero or below; that also ends the countdown.
			if (sec == 0 && min == 0) {
				LevelFailPage.isTimeUP = true;
				ShowContinuePage ();
			}
		}
	}
}
