/*
 * Checks edge cases of the game's rules by loading a scene, setting fields or PlayerPrefs
 * directly, stepping frames with Engine and then asserting on PlayManager, NewDropPoint,
 * TImerScript and PlayerPrefs. Each test starts from the fresh PlayerPrefs that SceneTest
 * provides. The tests whose rules only apply during a mission call AcceptJob first.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: branches and edges that the job tests do not take.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void SpeedFinesChargeOnlyOnEnteringABandDuringAMission()
    {
        Load(1);
        RCCCarControllerV2 car = Pm.playerIns.GetComponent<RCCCarControllerV2>();
        // Outside a mission, driving at 95 must cost nothing, so the starting 200 gold stays.
        car.speed = 95;
        Engine.Frame(0.1f);
        Assert.Equal(200, Pm.Gold);

        AcceptJob(0, 0);
        car.speed = 70;
        Engine.Frame(0.1f);
        // Going from 70 to 90 during the mission enters a band and charges 100, which leaves 100
        // gold.
        car.speed = 90;
        Engine.Frame(0.1f);
        Assert.Equal(100, Pm.Gold);
        Assert.Contains("Total Fine = 100 $", Pm.SpeedFineText.text);

        // Slowing to 80 charges nothing and shows no fine panel, while the later drop to 61
        // charges the last 100 and leaves 0.
        car.speed = 80;
        Engine.Frame(0.1f);
        Assert.False(Pm.FinePanel.activeSelf);
        car.speed = 61;
        Engine.Frame(0.1f);
        Assert.Equal(0, Pm.Gold);
    }

    [Fact]
    public void LevelBandsIncludeTheirLowEdgeOnly()
    {
        Load(1);
        NewDropPoint drop = NewGameManager.instance._dropPoint.GetComponent<NewDropPoint>();
        // Each pair is an xpPoints value and its expected curLvl. A band includes its low value,
        // so 99 gives level 0 and 100 gives level 1, and 15000 stays at 15.
        int[,] levels = { { 99, 0 }, { 100, 1 }, { 299, 1 }, { 300, 2 }, { 14999, 15 }, { 15000, 15 } };
        for (int i = 0; i < levels.GetLength(0); i++)
        {
            PlayerPrefs.SetInt("xpPoints", levels[i, 0]);
            drop.XpPointsAndLevelUp();
            Assert.Equal(levels[i, 1], PlayerPrefs.GetInt("curLvl"));
        }
    }

    [Fact]
    public void XpPenaltyAndUnlockingStopAtTheLastMission()
    {
        Load(1);
        NewDropPoint drop = NewGameManager.instance._dropPoint.GetComponent<NewDropPoint>();
        PlayerPrefs.SetInt("xpPoints", 0);
        Pm.xp = 0.25f;
        NewGameManager.instance._currMissionIndex = 1;
        drop.EarnedXpPoints();
        Assert.Equal(112, drop._xpthisMission);

        // Index 3 must store the next mission under key 11. After DeleteAll, index 4 must write no
        // key, because unlocking stops at the last mission.
        NewGameManager.instance._currMissionIndex = 3;
        drop.UnlockNextMission();
        Assert.Equal(1, PlayerPrefs.GetInt("11"));
        PlayerPrefs.DeleteAll();
        NewGameManager.instance._currMissionIndex = 4;
        drop.UnlockNextMission();
        Assert.False(PlayerPrefs.HasKey("11"));
    }

    [Fact]
    public void CountdownBorrowsAMinuteAndStopsWhenTheMissionEnds()
    {
        Load(1);
        AcceptJob(0, 0);
        TImerScript timer = TImerScript.instance;
        // The clock starts at 61 seconds, which is 1:01. After three half-second frames the
        // asserts expect 0 minutes and 60 seconds, so a minute has been borrowed into the seconds,
        // and one second counted as taken.
        timer.ConvertSecondsToMinutes(61);
        Engine.Run(1.5f, 0.5f);
        Assert.Equal(0f, timer.minutes);
        Assert.Equal(60f, timer.seconds);
        Assert.Equal(1f, timer._thetimetaken);

        // Ending the mission must stop the counter without opening the time-out panel.
        Pm.MissionActive = false;
        Engine.Frame(0.5f);
        Assert.False(timer.startCounter);
        Assert.False(Pm.TimeOutPanel.activeSelf);
    }

    [Fact]
    public void GoodsBarOnlyDropsInAMissionAndPausesOnceEmpty()
    {
        Load(1);
        // A bare GameObject stands in as the obstacle, and Hit passes it on as the collision's
        // other object.
        var wall = new GameObject("Wall");
        Pm.GoodsDamageSlider.maxValue = 100;
        Pm.GoodsDamageSlider.value = 50;
        // Outside a mission a hit leaves the bar at 50.
        Hit(Pm.playerIns, wall, 1);
        Assert.Equal(50f, Pm.GoodsDamageSlider.value);
        Assert.False(Pm.GoodsPanel.activeSelf);

        AcceptJob(0, 0);
        // With half a point left, one hit empties the bar but shows no panel yet. Only a hit on an
        // already empty bar opens the panel and sets the time scale to 0.
        Pm.GoodsDamageSlider.value = 0.5f;
        Hit(Pm.playerIns, wall, 1);
        Assert.Equal(0f, Pm.GoodsDamageSlider.value);
        Assert.False(Pm.GoodsPanel.activeSelf);
        Hit(Pm.playerIns, wall, 1);
        Assert.True(Pm.GoodsPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void UnlockAllTrucksLetsAnUnownedTruckBeDriven()
    {
        Load(0);
        Pm.TruckPanelC();
        // Two steps forward from the first truck reach a truck that is not owned.
        Pm.TruckNext();
        Pm.TruckNext();
        // The flag is set after the truck is shown, so the next frame must pick it up and enable
        // driving.
        PlayerPrefs.SetInt("UnlockAllTruck", 1);
        Engine.Frame(0.1f);
        Assert.True(Pm.DriveButton.interactable);
        Assert.False(Pm.BuyInGarage.activeSelf);
    }
}
