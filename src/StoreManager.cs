/*
 * Static coin store on PlayerPrefs: GET_COINS seeds 50 coins on first read, and ADDCOINS and
 * CHECK_AND_DEDUCTCOINS read the total, change it and write it back.
 */
using UnityEngine;


public class StoreManager :MonoBehaviour
{
	public static string KEY_COINS = "STORECOINS";


	public static string LEVELS_UNLOCK="LEVELSUNLOCK";

	public static string ISPLAYING_SOUND = "IsPlayingSound";

	public static int[] BikeCost = new int[10] {0,500, 1000,2500,5000,7500,10000,12500,15000,20000};
	public static int[] StorePack = new int[5] {5000,12500,35000,65000,110500};

	public static string[] BikeUnlock = new string[10] {"Bike1","Bike2","Bike3","Bike4","Bike5","Bike6","Bike7","Bike8","Bike9","Bike10"};
	public static string isMute="SoundStatus";

	static void init()
	{
		if (!PlayerPrefs.HasKey (KEY_COINS)) 
		{
			PlayerPrefs.SetInt (KEY_COINS, 50);
		}	
	}


	public static void ADDCOINS(int coins)
	{
        
		int totalCoins = GET_COINS ();
		totalCoins += coins;
		SET_COINS (totalCoins);
	}
	

	public static bool CHECK_AND_DEDUCTCOINS(int coins)
	{
		int totalCoins = GET_COINS ();
		// With 100 coins, a cost of 60 returns true and leaves 40; a cost of 150 returns false and
		// changes nothing.
		if (coins <= totalCoins) {
			totalCoins -= coins;
			SET_COINS (totalCoins);
			return true;
		} else {
			return false;
		}
	}
	
	public static int GET_COINS()
	{

		init ();
		// init has already stored a value, so the fallback of 1 is not reached here.
		return PlayerPrefs.GetInt (KEY_COINS,1);
	}

	static void SET_COINS(int coins)
	{
        PlayerPrefs.SetInt(KEY_COINS, coins);
	}
}
