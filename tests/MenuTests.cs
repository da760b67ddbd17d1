/*
 * Checks the menu side of a fresh run: the start page, how pages replace each other and how the
 * store opens over them, and the level list with its locks. It also covers the periodic unlock
 * popups, truck browsing and buying, the sound setting, and the store's prices and billing
 * requests. A run starts with 50 coins and one level open, so tests set PlayerPrefs before tapping
 * when they need more.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartShowsTheMenuWithCoinsAndAsksTheMenuAd()
    {
        Assert.Equal("pages: MenuPage, Coinsshow, WatchVideoPop", Pages);
        Assert.Equal("50", Text("Coinsshow"));
        Assert.Equal(AdsPageType.menu, GameConfigs2018.currentPageType);
        Assert.Contains("[ad] AdMob interstitial shown", Printed);
    }

    [Fact]
    public void PagesSwitchOneAtATimeAndTheStoreOpensOverThem()
    {
        Tap("MenuPage OnPlayClick");
        Assert.Equal("pages: SelectlevelPage, Coinsshow, WatchVideoPop", Pages);
        Tap("SelectlevelPage OnStoreClick");
        // The store is listed before SelectlevelPage, which stays open under it. The other pages
        // replace the one shown.
        Assert.Equal("pages: StorePage, SelectlevelPage, Coinsshow, WatchVideoPop", Pages);
        Tap("StorePage OnBackClick", "SelectlevelPage OnBackClick");
        Assert.Equal("pages: MenuPage, Coinsshow, WatchVideoPop", Pages);
        Tap("MenuPage OnSettingsClick");
        Assert.Equal("pages: SettingsPage, Coinsshow, WatchVideoPop", Pages);
        Tap("SettingsPage OnHomeClick", "MenuPage OnStoreClick", "StorePage OnHomeClick");
        Assert.Equal("pages: MenuPage, Coinsshow, WatchVideoPop", Pages);
    }

    [Fact]
    public void TheStoreOverTheTruckPageHidesItsThreeDViewUntilClosed()
    {
        Tap("MenuPage OnPlayClick", "SelectlevelPage OnLevelClick 1", "UpgradePage OnStoreClick");
        // The truck's 3D view hides while the store covers the upgrade page and returns on Back.
        // Leaving the upgrade page hides it again.
        Assert.False(Active("Upgrade3D"));
        Tap("StorePage OnBackClick");
        Assert.True(Active("Upgrade3D"));
        Tap("UpgradePage OnBackClick");
        Assert.Equal("pages: SelectlevelPage, Coinsshow, WatchVideoPop", Pages);
        Assert.False(Active("Upgrade3D"));
    }

    [Fact]
    public void LevelSelectLightsUnlockedLevelsLocksTheRestAndOpensTheTruckPage()
    {
        PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 6);
        Tap("MenuPage OnPlayClick");
        var levels = GameObject.Find("LevelsParent").transform;
        // Each level button has two image children. Image 0 is expected on for levels below 6 and
        // image 1 for the rest, because i < 6 == (image == 0) flips with the image index.
        foreach (int image in new[] { 0, 1 })
            Assert.Equal(Enumerable.Range(0, 10).Select(i => i < 6 == (image == 0)),
                Enumerable.Range(0, 10).Select(i => levels.GetChild(i).GetChild(image).GetComponent<Image>().enabled));
        Assert.Equal(-1212, levels.localPosition.x);
        Tap("SelectlevelPage OnLevelClick 3");
        Assert.Equal(3, SelectlevelPage.CurrentLevel);
        Assert.Equal("pages: UpgradePage, Coinsshow, WatchVideoPop", Pages);
    }

    [Fact]
    public void ALockedLevelAsksForAllLevelsAndUnpaidUnlocksNothing()
    {
        Tap("MenuPage OnPlayClick", "SelectlevelPage OnLevelClick 2");
        // With only level 1 open, level 2 is locked, so the click asks billing for all levels.
        // Unpaid, it changes nothing.
        Assert.Contains("[billing] purchase of " + Ids[4] + " asked: not paid", Printed);
        Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        Assert.Equal(1, SelectlevelPage.CurrentLevel);
        Assert.Equal("pages: SelectlevelPage, Coinsshow, WatchVideoPop", Pages);
    }

    [Fact]
    public void UnlockPopupsShowOnEveryFourthOpeningUntilAllIsUnlocked()
    {
        for (int opening = 1; opening <= 12; opening++)
        {
            // From the ninth opening everything is unlocked, so the popups shown on openings 4 and
            // 8 do not appear on opening 12.
            if (opening == 9)
            {
                SelectlevelPage.UNLOCK_ALL_LEVELS();
                UpgradePage.UNLOCKALLTRUCKS();
            }
            bool shown = opening % 4 == 0 && opening < 9;
            Tap("MenuPage OnPlayClick");
            Assert.Equal(shown, Active("UnlockLevelsPopup"));
            Tap("SelectlevelPage OnLevelClick 1");
            Assert.Equal(shown, Active("UnlockTrucksPopup"));
            Tap("UpgradePage OnHomeClick");
        }
    }

    [Fact]
    public void TrucksWrapShowTheirStatsAndAreBoughtWithCoins()
    {
        PlayerPrefs.SetInt(StoreManager.KEY_COINS, 800);
        // onPrevClick from the first truck wraps to index 4, the fifth truck, and its Next button
        // is not interactable right away.
        Tap("MenuPage OnPlayClick", "SelectlevelPage OnLevelClick 1", "UpgradePage onPrevClick");
        Assert.Equal(4, UpgradePage.CurrentTruck);
        Assert.Equal(0.9f, GameObject.Find("Torque").GetComponent<Image>().fillAmount);
        Assert.Equal("$ 5000", Text("TruckCost"));
        Assert.False(GameObject.Find("Next").GetComponent<Button>().interactable);
        Tap("UpgradePage OnBackClick", "SelectlevelPage OnLevelClick 1");
        Assert.True(Active("Truck5") && !Active("Truck1"));
        // The waits let the Next button become usable again, and the two steps wrap from 4 through
        // 0 to 1.
        Tap("wait 1", "UpgradePage onNextClick", "wait 1", "UpgradePage onNextClick");
        Assert.Equal(1, UpgradePage.CurrentTruck);
        Assert.True(Active("Truck2") && !Active("Truck1"));
        Tap("UpgradePage OnBuybtnClick");
        Assert.Equal("Bought", Text("TruckCost"));
        // Truck 2 costs 500, so 800 coins leave 300, and its BikeUnlock key now reads Unlock.
        Assert.Equal("300", Text("Coinsshow"));
        Assert.Equal("Unlock", PlayerPrefs.GetString(StoreManager.BikeUnlock[1]));
        Assert.True(Active("Go") && !Active("Buy"));
    }

    [Fact]
    public void TooFewCoinsForATruckAsksForAllTrucksAndKeepsTheCoins()
    {
        // The 50 starting coins are below the $ 500 price, so buying asks billing for all trucks,
        // Ids[3], and takes no coins.
        Tap("MenuPage OnPlayClick", "SelectlevelPage OnLevelClick 1", "UpgradePage onNextClick", "UpgradePage OnBuybtnClick");
        Assert.Contains("[billing] purchase of " + Ids[3], Printed);
        Assert.Equal(50, Coins);
        Assert.Equal("$ 500", Text("TruckCost"));
    }

    [Fact]
    public void GoShowsLoadingAndPlaysTheChosenTruck()
    {
        PlayerPrefs.SetString(StoreManager.BikeUnlock[1], "Unlock");
        Tap("MenuPage OnPlayClick", "SelectlevelPage OnLevelClick 1", "UpgradePage onNextClick", "UpgradePage OnGoClick");
        // Go first shows a loading screen whose header names the level scene, and the truck is
        // placed after 0.3 s.
        Assert.StartsWith("== theme_01SR ==", Screen);
        Tap("wait 0.3");
        Assert.Equal("PlayerTruck2", LevelManagerScript.Instance._goPlayerCar.name);
        Assert.True(Active("PlayerTruck2") && !Active("PlayerTruck1"));
    }

    [Fact]
    public void TypedLinesCannotPlayALockedTruckNorAddCoins()
    {
        Tap("MenuPage OnPlayClick", "SelectlevelPage OnLevelClick 1", "UpgradePage onNextClick");
        // Commands.Run refuses both lines, a Go on a locked truck and a direct coin callback, by
        // returning a non-empty result.
        Assert.NotEqual("", Commands.Run("UpgradePage OnGoClick"));
        Assert.StartsWith("== UI ==", Screen);
        Assert.NotEqual("", Commands.Run("GameConfigs2018 AddCoinsCallBack 100000"));
        Assert.Equal(50, Coins);
    }

    [Fact]
    public void SoundFlipsTheSettingSpriteAndVolume()
    {
        Tap("MenuPage OnSettingsClick", "SettingsPage OnSoundClick");
        Assert.Equal("false", PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND));
        Assert.Equal("SoundOff", GameObject.Find("SoundButton").GetComponent<Image>().sprite.name);
        Assert.Equal(0, AudioListener.volume);
        Tap("SettingsPage OnSoundClick");
        Assert.Equal("SoundOn", GameObject.Find("SoundButton").GetComponent<Image>().sprite.name);
        Assert.Equal(1, AudioListener.volume);
        Tap("SettingsPage OnSoundClick");
        // The third tap leaves sound off. Volume is then forced back to 1 and Commands.Start runs
        // again, so the last checks show the stored setting applied at start.
        AudioListener.volume = 1;
        Commands.Start();
        Assert.Equal("SoundOff", UIManager.Obj._settingsPage.SoundImg.sprite.name);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void TheStoreShowsStoredPricesAndEachButtonAsksBilling()
    {
        PlayerPrefs.SetString(Ids[1], "$0.99");
        Tap("MenuPage OnStoreClick");
        Assert.Equal("$0.99", Text("Pack1Price"));
        // Only Ids[1] has a stored price, and the no-ads button shows BUY when it has none.
        Assert.Equal("BUY", Text("NoAdsPrice"));
        for (int i = 0; i < 6; i++)
        {
            // Buttons 0 to 5 each ask billing for the matching id. None is paid, so the coins and
            // the no-ads flag stay unchanged.
            Tap($"StorePage OnBuyClick {i}");
            Assert.Contains("[billing] purchase of " + Ids[i] + " asked", Printed);
        }
        Assert.Equal(50, Coins);
        Assert.NotEqual("true", PlayerPrefs.GetString(GameConfigs2018.NoAdsDone));
    }
}
