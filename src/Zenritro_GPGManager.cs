/*
 * Sets up Google Play Games as Unity's Social platform in Start, starts a sign-in, and fills the
 * ten achievement ids. Static helpers then open the achievement and leaderboard screens, signing
 * in first when needed, and report achievements and scores or sign out. checkAchievementUnlock
 * finds the achievement for a level by where that level number sits in the inspector array
 * unlockAchievementsInThisLevel. The helpers use Social.Active, so Start must have activated the
 * platform first.
 */
using UnityEngine;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class Zenritro_GPGManager : MonoBehaviour
{
	/// <summary>
	/// Position i holds the level that unlocks allAchievements[i]; for example, if element 2 is 15,
	/// reaching level 15 reports allAchievements[2].
	/// </summary>
	public int[] unlockAchievementsInThisLevel = new int[10];

	public static Zenritro_GPGManager mee;
	public static string[] allAchievements = new string[10];
 

	void Awake ()
	{
		mee = this;
	}

	// Use this for initialization
	void Start ()
	{

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().Build ();
		// The instance must be initialized before Activate, and Activate makes Social.Active the
		// Play Games platform that the cast below and signOut depend on.
		PlayGamesPlatform.InitializeInstance (config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate ();

		((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI ("YOUR_LEADERBOARD_ID");
		
		Social.localUser.Authenticate((bool success) => {                 
			Debug.Log("Google Play Success="+success);
		});

		allAchievements [0] = "YOUR_ACHIEVEMENT_ID_0"; 
		allAchievements [1] = "YOUR_ACHIEVEMENT_ID_1"; 
		allAchievements [2] = "YOUR_ACHIEVEMENT_ID_2"; 
		allAchievements [3] = "YOUR_ACHIEVEMENT_ID_3"; 
		allAchievements [4] = "YOUR_ACHIEVEMENT_ID_4"; 
		allAchievements [5] = "YOUR_ACHIEVEMENT_ID_5"; 
		allAchievements [6] = "YOUR_ACHIEVEMENT_ID_6"; 
		allAchievements [7] = "YOUR_ACHIEVEMENT_ID_7"; 
		allAchievements [8] = "YOUR_ACHIEVEMENT_ID_8"; 
		allAchievements [9] = "YOUR_ACHIEVEMENT_ID_9"; 
	}

	public static void showAchievements()
	{

		// Only a toast; execution continues to the Social calls either way.
		if (mee == null) {
			Zenritro_Utils2018.jarToast ("GooglePlayManager.cs not added...");
		}

		if (Social.localUser.authenticated) 
		{
			Debug.Log ("Opening ShowAchievementsUI");
			Social.ShowAchievementsUI ();
		}
		else 
		{

			Social.localUser.Authenticate((bool success) => {                 
				Debug.Log("Google Play Success="+success);
				if (success)
				{
					Debug.Log ("Opening ShowAchievementsUI");
					Social.ShowAchievementsUI ();
				}
			});
		}
	}

	public static void showLeaderBoard()
	{		if (mee == null) 
		{
			Zenritro_Utils2018.jarToast ("GooglePlayManager.cs not added...");
		}



		if (Social.localUser.authenticated) 
		{
			Debug.Log ("Opening ShowLeaderboardUI");
			Social.ShowLeaderboardUI ();
		}
		else 
		{

			Social.localUser.Authenticate ((bool success) => {                 
				Debug.Log ("Google Play Success=" + success);
				if (success) 
				{
					Debug.Log ("Opening ShowLeaderboardUI");
					Social.ShowLeaderboardUI ();
				}
			});
		}


	}

	public static  void checkAchievementUnlock(int currentLevel)
	{
		// This check only warns; if mee is null, the IndexOf below throws, and the catch block
		// logs the error.
		if (mee == null || mee.unlockAchievementsInThisLevel.Length < allAchievements.Length) {
			Zenritro_Utils2018.jarToast ("Achievements are not defined in unlockAchievementsInThisLevel \n or GooglePlayManager.cs not added..");
		}

		try { 
			// IndexOf returns the first matching position, or -1 when the level unlocks nothing.
			int achievementIndex = System.Array.IndexOf (mee.unlockAchievementsInThisLevel, currentLevel);

			if (achievementIndex != -1)
			{
				if (Social.localUser.authenticated)
				{
					// Reporting 100 percent progress unlocks the achievement at the matching
					// position.
					Social.ReportProgress (allAchievements [achievementIndex], 100.0f, (bool success) => {
					
						Zenritro_Utils2018.jarToast ("Acheivement Unlocked=" + success+ " id=" + allAchievements [achievementIndex], true);
					});
				}
				else 
				{
					Zenritro_Utils2018.jarToast ("Google Play Not signed in Ach=" + achievementIndex, true);
				}
			}
		} catch (System.Exception e) {
			
			Debug.LogError ( "Acheivement error" + e.Message);
		}
	}
	public static void UnLockThisAch(int achNo)
	{
		// There is no sign-in or bounds check here, so achNo must fall within the ten ids set up
		// in Start.
		Social.ReportProgress (allAchievements [achNo], 100.0f, (bool success) => {
			Zenritro_Utils2018.jarToast ("Acheivement Unlocked=" + success+ " id=" + allAchievements [achNo], true);
		});
	}


	public static void submitScoreToLeaderBoard(int score)
	{
		if (Social.localUser.authenticated) {
			
			// The callback shows the toast whether or not success is true.
			Social.ReportScore (score,"YOUR_LEADERBOARD_ID" , ( bool success) => {
				Zenritro_Utils2018.jarToast ("Google Play Leader Score submitted=" + score, true);
			});
		}
		else 
		{
			Zenritro_Utils2018.jarToast ("Google Play Not signed in Ach=" + score, true);
		}
	}

	public static void signOut()
	{
		((PlayGamesPlatform)Social.Active).SignOut();
		Debug.Log("Signed Out");
	}
}
