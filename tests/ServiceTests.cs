/*
 * Tests for the game's ad, coin-reward, Play Games, Facebook, notification, rating, gift,
 * more-games, share and toast paths, all run through the GameTest harness. Each test drives the
 * game with Tap strings and static calls, then checks the results through the Printed and Log
 * output, the Coins total, and the label text and active state of scene objects. Numbers are
 * checked against a starting balance of 50 coins, which the notification test's 1000 + 50 = 1050
 * bears out.
 */
using System.Threading;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void RewardedVideosPayCoinsAndDoubleCoins()
    {
        Tap("WatchVideo WatchVideo");
        Assert.Contains("[ad] AdMob rewarded video shown", Printed);
        // The first rewarded video adds 500 coins, so the label shows 550 and the double-coins
        // popup opens.
        Assert.Equal("550", Text("Coinsshow"));
        Assert.True(Active("WatchVideoPop"));
        Tap("DoubleCoinsVideo WatchVideo");
        // The double-coins video adds 1000 more, so 550 + 1000 = 1550, and it closes the popup.
        Assert.Equal(1550, Coins);
        Assert.False(Active("WatchVideoPop"));
        // A rewarded ad shown directly through the Unity Ads manager also pays 1000 coins: 1550 +
        // 1000 = 2550.
        Zenritro_UnityAdsManager.ShowUnityRewardedAd("rewarded");
        Assert.Equal(2550, Coins);
    }

    [Fact]
    public void PagesShowAnInterstitialUntilAdsAreRemoved()
    {
        Tap("MenuPage OnPlayClick");
        Assert.Equal(AdsPageType.upgradeOrLevelSelection, GameConfigs2018.currentPageType);
        // Splitting on the phrase gives one more piece than there are matches, so subtracting one
        // counts two interstitials here.
        Assert.Equal(2, Printed.Split("interstitial shown").Length - 1);
        PlayerPrefs.SetString(GameConfigs2018.NoAdsDone, "true");
        Tap("SelectlevelPage OnLevelClick 1", "QuickTools onClickThis");
        // Once the no-ads key is set, opening the next page adds no interstitial, yet the current
        // page type still updates.
        Assert.Equal(2, Printed.Split("interstitial shown").Length - 1);
        Assert.Equal(AdsPageType.lc, GameConfigs2018.currentPageType);
    }

    [Fact]
    public void PlayGamesSignsInAndOutAndOpensAchievementsAndLeaderboard()
    {
        Assert.Equal("Sign In", Text("SignInLabel"));
        // After two seconds, the game signs in on its own and the label flips to Sign Out.
        Tap("wait 2");
        Assert.Equal("Sign Out", Text("SignInLabel"));
        Tap("SignIn GoogleSignInAndOut");
        Assert.Equal("Sign In", Text("SignInLabel"));
        Assert.False(Social.localUser.authenticated);
        // After signing out, the button stays disabled for one second, which blocks repeated taps.
        Assert.False(GameObject.Find("SignIn").GetComponent<Button>().enabled);
        Tap("wait 1");
        Assert.True(GameObject.Find("SignIn").GetComponent<Button>().enabled);
        // Opening achievements while signed out signs in again first.
        Tap("SignIn showAch");
        Assert.True(Social.localUser.authenticated);
        Assert.Contains("[Play Games] achievements opened", Printed);
        Tap("SignIn showLB");
        Assert.Contains("[Play Games] leaderboard YOUR_LEADERBOARD_ID opened", Printed);
        Tap("SignIn GoogleSignInAndOut");
        Assert.Equal("Sign Out", Text("SignInLabel"));
    }

    [Fact]
    public void FacebookActivatesAtStartAndOnResumeAndLogsIn()
    {
        Assert.True(FB.IsInitialized);
        Assert.Equal(2, Printed.Split("[Facebook] app activated").Length);
        Tap("background");
        Assert.Equal(3, Printed.Split("[Facebook] app activated").Length);
        Tap("QuickTools FBLogin");
        Assert.Contains("Logged in FB Done", Log);
    }

    [Fact]
    public void AnOpenedNotificationPaysItsCoinsAndThreeRemindersAreScheduled()
    {
        Assert.Equal(3, AndroidJavaClass.notifications.Count);
        Assert.All(AndroidJavaClass.notifications, n => Assert.Matches(@"\d+ .*coins .*in Game 2018$", n));
        AndroidJavaClass.openedNotification = "1000 bonus coins are waiting in Game 2018";
        // Starting notifications again reads the opened notification's leading number as coins (50
        // + 1000) and reschedules without adding to the three reminders.
        Zenritro_Utils2018.StartLocalNotifications();
        Assert.Equal(1050, Coins);
        Assert.Equal(3, AndroidJavaClass.notifications.Count);
    }

    [Fact]
    public void RateGiftMoreGamesAndShare()
    {
        Tap("RateButton RateGame");
        Assert.Equal("Game 2018", Text("RateTitle"));
        Tap("RatePopup OnRateClick");
        Assert.Contains("[opens] market://details?id=" + GameConfigs2018.packageName, Printed);
        Assert.False(Active("RatePopup"));
        Tap("MenuPage OnSettingsClick", "SettingsPage OnHomeClick");
        // After a rating, the rate button stays hidden on return to the menu.
        Assert.False(Active("RateButton"));

        Tap("GiftBox GiftAction", "DiscountPopup BUYDISC");
        Assert.Contains("[billing] purchase of " + GameConfigs2018.discountID, Printed);
        Tap("DiscountPopup OnCloseClick");
        Assert.False(Active("DiscountPopup"));

        Tap("MoreGames MoreGames");
        Assert.True(Active("ExitAdPopup") && !Active("MoreGamesCount"));
        Tap("ExitAdPopup ShowGame 1", "ExitAdPopup ONorOff false");
        Assert.Contains("[opens] " + GameConfigs2018.popupAdClickLink, Printed);
        // With a publisher id set, More Games opens a store search instead of the popup.
        GameConfigs2018.moreGamePubId = "someone";
        Tap("MoreGames MoreGames");
        Assert.Contains("[opens] market://search?q=pub:someone", Printed);
        Assert.False(Active("ExitAdPopup"));

        Tap("Share ShareNow");
        Assert.Contains("[Facebook] shared Game 2018: https://play.google.com/store/apps/details?id=" + GameConfigs2018.packageName, Printed);
    }

    [Fact]
    public void ToastsAndAndroidCalls()
    {
        Zenritro_Utils2018.jarToast("hello");
        Zenritro_Utils2018.jarToast("for testers", true);
        Assert.Contains("[toast] hello", Printed);
        // A tester-only toast prints nothing until isTester is set.
        Assert.DoesNotContain("[toast] for testers", Printed);
        GameConfigs2018.isTester = true;
        Zenritro_Utils2018.jarToast("for testers", true);
        Assert.Contains("[toast] for testers", Printed);
        Assert.False(Zenritro_Utils2018.isGameInstalled("some.game"));
        Assert.True(Zenritro_Utils2018.isGameInstalled(GameConfigs2018.packageName));
        Zenritro_Utils2018.StartBelowWithTread();
        // The call runs on another thread, so the test polls the log for up to 5000 ms instead of
        // checking it at once.
        Assert.True(SpinWait.SpinUntil(() => Log.Contains("1473490364"), 5000));
    }
}
