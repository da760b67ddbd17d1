/*
 * Plays levels through command lines and checks the in-game behaviour: the opening sequence and
 * timer, the crane's limits, the resume page after time up or empty fuel, fail reasons and their
 * order, pause, payouts and unlocks on completion, the in-game buttons and the task page. Each
 * test enters a level with StartLevel. It then advances time with wait lines and compares the page
 * list, texts and transforms.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// The fill amount is the fuel left, and it reads 1 after a refill.
    /// </summary>
    static Image FuelBar => IngameManager.Instance.FuelBar;

    /// <summary>
    /// Two calls are needed. The first only sets the bar to 0.03, and the second opens the resume
    /// page, as EmptyFuelOpensTheContinuePage shows.
    /// </summary>
    static void RunOutOfFuel()
    {
        Tap("IngameManager CheckFuel 0.03", "IngameManager CheckFuel 0.03");
    }

    [Fact]
    public void ALevelStartsWithGoodsCameraRopeInstructionsAndTimer()
    {
        StartLevel();
        Assert.Equal("pages: IngameUI, Instructions, Coinsshow, WatchVideoPop", Pages);
        Assert.Equal("02:00", Text("Timer"));
        Assert.Equal(0, MoveCrane.goodsIndex);
        Assert.True(Active("Goods1") && !Active("Goods2") && Active("TargetGoods1") is false);
        Assert.Contains("CamAnim", GameObject.Find("StartCam").GetComponent<Animator>().triggers);
        // Counting StartLevel's 0.3 s, these waits reach 1.2 s, 2.3 s and 4.3 s.
        Tap("wait 0.9");
        Assert.Equal(0, Find("Rope").localPosition.y);
        Tap("wait 1.1");
        Assert.Equal(-3, Find("Rope").localPosition.y);
        Assert.Equal(2.5f, Find("Hydrolics").localEulerAngles.x);
        Tap("wait 2");
        Assert.StartsWith("pages: IngameUI,", Pages);
        Assert.Equal("01:56", Text("Timer"));
    }

    [Fact]
    public void KeysAndTouchesMoveTheCraneBetweenTheBlockersAndTurnItsBase()
    {
        StartLevel();
        Tap("key UpArrow 1");
        Assert.Equal(-5, Find("Crane").position.z, 1);
        // Three more seconds up end at the blocker at z = -10, and half a second down from there
        // leaves -7.5, checked to one decimal.
        Tap("key UpArrow 3", "key DownArrow 0.5");
        Assert.Equal(-7.5, Find("Crane").position.z, 1);
        Tap("touch 100 250 1");
        Assert.Equal(-10, Find("Crane").position.z, 0);
        // This touch turns the base to 150 degrees instead of moving the crane along z.
        Tap("touch 850 100 1");
        Assert.Equal(150, Find("MachineBase").localEulerAngles.y, 0);
        Tap("key LeftArrow 0.5", "touch 700 100 0.5", "touch 400 400 1");
        Assert.Equal(25, Find("MachineBase").localEulerAngles.y, 0);
        Tap("Crane JointPosUp", "wait 0.5");
        Assert.Equal(9, Find("Hydrolics").localEulerAngles.x, 2);
        // After DisableAllColliders, another second of touch still leaves the crane at -10.
        Tap("Crane DisableAllColliders", "touch 100 100 1");
        Assert.Equal(-10, Find("Crane").position.z, 0);
    }

    [Fact]
    public void TimeUpStopsTimeAndAVideoAddsAMinute()
    {
        StartLevel();
        // 120 s spends the whole two-minute timer, and the resume page then holds timeScale at 0.
        Tap("wait 120");
        Assert.StartsWith("pages: ResumePage,", Pages);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("00:00", IngameManager.Instance.GameplayTimer.text);
        Tap("ResumePage OnContinueClick");
        Assert.Contains("[ad] AdMob rewarded video shown", Printed);
        Assert.Equal("pages: IngameUI, Instructions, Coinsshow, WatchVideoPop", Pages);
        Assert.Equal(1, Time.timeScale);
        // The rewarded video puts a minute on the spent timer, so 00:00 becomes 01:00.
        Assert.Equal("01:00", Text("Timer"));
    }

    [Fact]
    public void EmptyFuelOpensTheContinuePageAndAVideoRefillsIt()
    {
        StartLevel();
        Tap("IngameManager CheckFuel 0.03");
        Assert.Equal(0.03f, FuelBar.fillAmount);
        Assert.Contains("IngameUI", Pages);
        Tap("IngameManager CheckFuel 0.03");
        Assert.StartsWith("pages: ResumePage,", Pages);
        Assert.Equal(0, Time.timeScale);
        Tap("ResumePage OnContinueClick");
        Assert.Equal(1, FuelBar.fillAmount);
        // After the refill isoutofFuel is false, and a later CheckFuel at 0.5 leaves the level
        // running.
        Assert.False(LevelFailPage.isoutofFuel);
        Tap("IngameManager CheckFuel 0.5");
        Assert.Contains("IngameUI", Pages);
    }

    [Fact]
    public void BoughtFreeResumesGoOnWithoutAVideo()
    {
        // Set before the level starts. The resume then refills the fuel with no rewarded video in
        // Printed.
        PlayerPrefs.SetString("freeResumesPurchased", "true");
        StartLevel();
        RunOutOfFuel();
        Tap("ResumePage OnContinueClick");
        Assert.DoesNotContain("rewarded video shown", Printed);
        Assert.Equal(1, FuelBar.fillAmount);
    }

    [Fact]
    public void ACrashShowsAndCountsAFine()
    {
        StartLevel();
        // The fine text appears within 0.2 s, FineAmount records 100, and the text is empty again
        // 1.5 s later.
        Tap("IngameManager ShowDeductAmount", "wait 0.2");
        Assert.Equal(" CRASH FINE\n-100 $", Text("Fine"));
        Assert.Equal(100, IngameManager.FineAmount);
        Tap("wait 1.5");
        Assert.Equal("", Text("Fine"));
    }

    [Fact]
    public void DecliningTheContinueFailsTheLevelWithItsReason()
    {
        StartLevel();
        RunOutOfFuel();
        Tap("ResumePage OnNoThanksClick");
        Assert.StartsWith("pages: LevelFailPage,", Pages);
        Assert.Equal("FUEL TANK EMPTY !", Text("FailText"));
        Assert.False(Active("PlayerTruck1"));
        Tap("LevelFailPage OnReplayClick");
        Assert.StartsWith("== UI ==\npages: SelectlevelPage,", Screen);
        StartLevel();
        // ShowLevelFail reaches the fail page directly, without the resume page.
        Tap("IngameManager ShowLevelFail", "LevelFailPage OnHomeClick");
        Assert.StartsWith("== UI ==\npages: MenuPage,", Screen);
    }

    [Fact]
    public void FailReasonsGoFuelCargoTimeThenCrash()
    {
        StartLevel();
        var page = UIManager.Obj._levelfail;
        // Sets the three flags directly and reopens the page once per row. Fuel wins over cargo
        // and cargo over time, and with no flag set the reason is a crash.
        foreach (var (fuel, cargo, time, reason) in new[] { (true, true, true, "FUEL TANK EMPTY !"), (false, true, true, "CARGO DROPPED !"),
            (false, false, true, "TIME'S UP !"), (false, false, false, "CRASH !") })
        {
            (LevelFailPage.isoutofFuel, LevelFailPage.isGoodsFallDown, LevelFailPage.isTimeUP) = (fuel, cargo, time);
            page.OpenPage();
            Assert.Equal(reason, page.FailTetx.text);
        }
    }

    [Fact]
    public void PauseStopsTimeResumeGoesOnAndHomeGoesToTheMenu()
    {
        StartLevel();
        Tap("IngameUI OnPauseClick", "wait 3");
        Assert.StartsWith("pages: PausePage,", Pages);
        Assert.Equal("02:00", IngameManager.Instance.GameplayTimer.text);
        Tap("PausePage OnResumeClick", "wait 1");
        Assert.Equal("01:59", Text("Timer"));
        Tap("IngameUI OnPauseClick", "PausePage OnHomeClick");
        Assert.StartsWith("== UI ==\npages: MenuPage,", Screen);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CompletingALevelPaysUnlocksTheNextAndReportsTheScore()
    {
        Tap("wait 2");
        StartLevel();
        Tap("IngameManager ShowLevelComplete");
        Assert.StartsWith("pages: LevelCompletePage,", Pages);
        // Level 1 pays 500 on top of the starting 50, making 550, and raises the unlocked count to
        // 2.
        Assert.Equal("100", Text("LevelScore"));
        Assert.Equal("500", Text("CoinsEarned"));
        Assert.Equal(550, Coins);
        Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        Assert.Equal(100, ((PlayGamesPlatform)Social.Active).scores["YOUR_LEADERBOARD_ID"]);
        Assert.Equal(100, ((PlayGamesPlatform)Social.Active).achievements["YOUR_ACHIEVEMENT_ID_0"]);
        Assert.False(Active("PlayerTruck1"));
        // Once the level is complete, ShowLevelFail leaves LevelCompletePage in the page list.
        Tap("IngameManager ShowLevelFail");
        Assert.Contains("LevelCompletePage", Pages);
        Tap("LevelCompletePage OnDoubleMyCoinsClick");
        // Doubling adds 1000 here, so 550 becomes 1550.
        Assert.Equal(1550, Coins);
        Tap("LevelCompletePage OnUnlockAllLevelsClick");
        Assert.Contains("[billing] purchase of " + GameConfigs2018.mee.inappIds_All[4], Printed);
        Tap("LevelCompletePage OnNextClick");
        Assert.StartsWith("== UI ==\npages: SelectlevelPage,", Screen);
        StartLevel(2);
        Tap("IngameManager ShowLevelComplete", "LevelCompletePage OnHomeClick");
        Assert.StartsWith("== UI ==\npages: MenuPage,", Screen);
    }

    [Fact]
    public void ReplayingALowerLevelUnlocksNothingAndPaysLessItsFines()
    {
        PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 3);
        StartLevel(2);
        Tap("IngameManager ShowDeductAmount", "wait 0.3", "IngameManager ShowLevelComplete");
        // Level 2 with one 100 fine pays 900. Replaying below the unlocked count of 3 leaves that
        // count at 3.
        Assert.Equal("900", Text("CoinsEarned"));
        Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
    }

    [Fact]
    public void InGameButtonsSwapSteeringChangeCameraCompleteAndFail()
    {
        StartLevel();
        Assert.True(Active("Controls2") && !Active("Controls1"));
        Tap("IngameUI ChangeSteering");
        Assert.True(Active("Controls1") && !Active("Controls2"));
        Assert.Equal(1, RCC_MobileButtons.Obj.controlMode);
        Tap("IngameUI ChangeCam");
        Assert.Equal(1, RCC_Camera.instance.cameraMode);
        Tap("IngameUI OnfailClick");
        Assert.StartsWith("pages: ResumePage,", Pages);
        // OncompleteClick is sent by SendMessage on the object, not run as a command line.
        IngameUI.Obj.SendMessage("OncompleteClick");
        Assert.StartsWith("pages: LevelCompletePage,", Pages);
    }

    [Fact]
    public void TheTaskPageListsEightGoodsAndContinuesToTheLevel()
    {
        Tap("Canvas ShowTask");
        Assert.StartsWith("pages: TaskPage,", Pages);
        // Screen lists each goods entry as an AMOUNT line followed by its goodsname line.
        Assert.Contains("AMOUNT: Cost :0 /  Get  :50\ngoodsname: Boxes\n", Screen);
        Assert.Contains("AMOUNT: Cost :2000 /  Get  :2500\ngoodsname: Cars\n", Screen);
        Tap("TaskPage OnHomeClick");
        Assert.StartsWith("pages: MenuPage,", Pages);
        // Index 3 picks the fourth goods, so Goods4 is the one active in the level.
        Tap("Canvas ShowTask", "TaskPage OnSelectGoodsClick 3");
        TaskPage.Obj.SendMessage("OnContinueClick");
        Assert.StartsWith("pages: Loadingpopup,", Pages);
        Tap("wait 0.3");
        // After the 0.3 s load, the screen header names the level scene instead of UI.
        Assert.StartsWith("== theme_01kk ==", Screen);
        Assert.True(Active("Goods4") && !Active("Goods1"));
        Tap("IngameManager ShowLevelComplete");
        Assert.Equal("2000", Text("CoinsEarned"));
    }
}
