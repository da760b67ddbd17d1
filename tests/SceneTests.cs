/*
 * Checks scene behaviours that run on their own over time. In the menu scene these are the moving
 * roads, the showroom and turntable truck switches, the driver's animations and the config object
 * surviving a scene change. In a level they are the blinking arrow, the scrolling ramp texture,
 * the wheel animation, the instruction trigger, the help page and the camera switch.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void MenuSceneBehavioursRun()
    {
        Tap("wait 1");
        // After one second both roads stand 16.5, that is 33 × 0.5, below 272.5 and 0
        // respectively.
        Assert.Equal(272.5f - 33 * 0.5f, Find("Road").position.z);
        Assert.Equal(-33 * 0.5f, Find("Road2").position.z);
        Tap("Showroom onNextClick");
        // Next stays disabled during the switch. After 1.2 s truck 2 is shown at y -3.5 and Next
        // works again.
        Assert.False(GameObject.Find("ShowroomNext").GetComponent<Button>().interactable);
        Tap("wait 1.2");
        Assert.Equal(-3.5f, Find("ShowroomTruck2").localPosition.y);
        Assert.False(Active("ShowroomTruck1"));
        Assert.True(GameObject.Find("ShowroomNext").GetComponent<Button>().interactable);
        Tap("Turntable onNextClick", "wait 1.2");
        Assert.Equal(180, Find("TurntableTruck1").localEulerAngles.y, 2);
        Assert.Equal(5.3f, Find("TurntableTruck4").localPosition.y, 3);
        Tap("Driver RandomIdle", "Driver WalkToCar");
        var driver = GameObject.Find("DriverModel").GetComponent<Animator>();
        Assert.InRange(driver.integers["IdleType"], 0, 2);
        Assert.Contains("WalkState", driver.triggers);
        var config = GameObject.Find("GameConfigs2018");
        Tap("MenuPage OnPlayClick", "SelectlevelPage OnLevelClick 1", "UpgradePage OnGoClick");
        // The same GameConfigs2018 object is found after the level loads, while the menu's Road is
        // gone.
        Assert.Same(config, GameObject.Find("GameConfigs2018"));
        Assert.False(Active("Road"));
    }

    [Fact]
    public void LevelSceneBehavioursRun()
    {
        StartLevel();
        Assert.True(Active("Arrow"));
        // The arrow is off for the second half-second and back on by the end of the first second.
        Tap("wait 0.5");
        Assert.False(Active("Arrow"));
        Tap("wait 0.5");
        Assert.True(Active("Arrow"));
        Assert.Equal(Time.time * 0.5f, GameObject.Find("Ramp").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x);

        var tyre = GameObject.Find("FrontTyre").GetComponent<Animator>();
        Assert.False(tyre.enabled);
        Tap("PlayerTruck1 StartWheelRotation");
        Assert.True(tyre.enabled);

        Assert.False(Active("LevelInstructionPanel") || GameObject.Find("InstructionTrigger").GetComponent<MeshRenderer>().enabled);
        Tap("InstructionTrigger OnTriggerEnter");
        Assert.True(Active("LevelInstructionPanel"));
        Tap("wait 2");
        Assert.False(Active("LevelInstructionPanel") || Active("InstructionTrigger"));

        UIManager.Obj._helppage.ShowFuelStartHElp();
        Assert.Same(UIManager.Obj._helppage, Help.Obj);
        Assert.Equal("LOW FUEL", Text("HelpTitle"));
        // timeScale is set to 0 first, so the check shows that closing Help restores it to 1.
        Time.timeScale = 0;
        Tap("Help Close");
        Assert.False(Active("Help"));
        Assert.Equal(1, Time.timeScale);

        Tap("Canvas ShowLoading");
        Assert.StartsWith("pages: Loadingpopup,", Pages);
        Assert.False(Active("MainCam"));
        Tap("StartCam ActivateMainCam");
        Assert.True(Active("MainCam") && !Active("StartCam"));
    }
}
