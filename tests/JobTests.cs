/*
 * Plays each job of the game as an xUnit fact. Load brings up a scene, and the fact then drives it
 * through the game's public methods, Program.Enter, Input.Press and the SceneTest helpers
 * AcceptJob, PickUpTrailer, Hit and Deliver. Engine.Frame and Engine.Run advance time in fixed
 * steps, after which the fact asserts on UI text, which objects are active, Time.timeScale and
 * PlayerPrefs values. Delivery facts always take the same order: Load(1), then AcceptJob, then
 * PickUpTrailer, then Deliver. PlayerPrefs written before Load (J11, J21) change the starting
 * money, and components are fetched again after a second Load rather than reused.
 */
using System.Globalization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Effects;
using Xunit;

/// <summary>
/// One test a job of ../shared/jobs.md, named after its number.
/// </summary>
public class JobTests : SceneTest
{
    [Fact]
    public void J01_Launch()
    {
        Load(0);
        // These are first-launch defaults and hold only while no earlier value is stored; J11 and
        // J21 write MyMoney before Load and start with that amount instead of 200.
        Assert.Equal("200", Pm.GoldText.text);
        Assert.Equal(200, PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal(3, PlayerPrefs.GetInt("ThisTruck"));
        Assert.Equal(0, PlayerPrefs.GetInt("SpawnPoint"));
        Assert.True(Pm.HomeGarage.activeSelf && Pm.GarageMiddlePanel.activeSelf && !Pm.PlayPanel.activeSelf);
        Assert.Equal("Guest", Pm.PlayerNameText.text);
        Assert.Same(Pm.PlayerGuestImage, Pm.PlayerImage.sprite);
        Assert.Equal(Job(0, 2).CouriorCompany, Pm.CourierCompany[2].text);
        Assert.Same(Pm.playerTruck[3], bl_MiniMap.instance.m_Target);

        // CitySelected saves the spawn point (J17 shows it as SpawnPoint), and the following
        // Load(1) reads it, which is why the truck stands on SpawnPoints[1].
        Pm.CitySelected(1);
        Load(1);
        Assert.True(Pm.PlayPanel.activeSelf && Pm.TimerPanel.activeSelf);
        Assert.Equal(Pm.SpawnPoints[1].transform.position, Pm.playerIns.transform.position);
        Load(2);
        Assert.True(Pm.TruckPanel.activeSelf);

        // Gold and the chosen truck must survive the reload: 200 + 550 = 750, and TruckNext from
        // truck 3 wraps round to 0.
        Pm.GetMoreGold(550);
        Pm.TruckNext();
        Load(0);
        Assert.Equal("750", Pm.GoldText.text);
        Assert.Equal(0, Pm.CurrentTruck);
    }

    [Fact]
    public void J02_Trucks()
    {
        Load(0);
        Pm.TruckPanelC();
        // The list wraps at both ends: Next from 3 gives 0 and Prev from 0 gives 3. The later
        // Prev, Next, Next steps go 2, 3, 0, so the labels checked below belong to truck 0.
        Pm.TruckNext();
        Assert.Equal(0, Pm.CurrentTruck);
        Pm.TruckPrev();
        Assert.Equal(3, Pm.CurrentTruck);
        Pm.TruckPrev();
        Assert.Equal(2, Pm.CurrentTruck);
        Pm.TruckNext();
        Pm.TruckNext();
        // A frame runs before name, price and drive button are read, so the fact does not depend
        // on TruckNext filling them at once.
        Engine.Frame(0.1f);
        Assert.Equal("Road Runner", Pm.NameText.text);
        Assert.Equal("$ 100", Pm.PriceText.text);
        Assert.False(Pm.DriveButton.interactable);

        // $100 taken from the 200 start leaves 100, and the drive button becomes usable only once
        // the shown truck is owned.
        Pm.BuyTruck();
        Engine.Frame(0.1f);
        Assert.Equal(100, PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("Truck0"));
        Assert.True(Pm.DriveButton.interactable);

        // Truck 1 costs more than the 100 that is left, so the purchase is refused: the prompt
        // opens and the saved money stays at 100.
        Pm.TruckNext();
        Pm.BuyTruck();
        Assert.True(Pm.NoCoinPromptPanel.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("MyMoney"));
        Pm.PromptToStore();
        Assert.False(Pm.NoCoinPromptPanel.activeSelf);
        Assert.True(Pm.StorePanel.activeSelf);

        TruckConfig config = Object.FindObjectOfType<TruckConfig>();
        Engine.Frame(0.1f);
        // TruckConfig is given a frame before CurTruck is called. The expected 3, 4 and 3 are what
        // Active returns for speed, pickup and handling while truck 1 is shown.
        config.CurTruck();
        Assert.Equal(new[] { 3, 4, 3 }, new[] { Active(config.speed), Active(config.pickup), Active(config.handling) });
    }

    [Fact]
    public void J03_Trailers()
    {
        Load(0);
        TrailerManager trailers = Pm.playerIns.GetComponent<TrailerManager>();
        // Trailer choice wraps like the truck list: Pre from 0 gives 2, and Next from 2 gives 0.
        Pm.TrailerPre();
        Assert.Equal(2, Pm.CurrentTrailer);
        Pm.TrailerNext();
        Assert.Equal(0, Pm.CurrentTrailer);
        Pm.TrailerSet(1);
        Assert.True(trailers.Trailer.activeSelf);
        Assert.Equal(1, Active(trailers.PlayerLoader));
        Assert.True(trailers.PlayerLoader[1].activeSelf);
    }

    [Fact]
    public void J04_MissionPoint()
    {
        Load(1);
        // The job panel is read straight after Enter with no frame in between, so the city,
        // courier names and costs must be filled during the trigger itself.
        Program.Enter(Scenes.MissionPoints[2]);
        Assert.Equal(2, NewGameManager.instance._currentCityNo);
        Assert.True(Pm.JobPanel.activeSelf);
        Assert.True(Pm.playerIns.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("Red Rock", Pm.CourierName[0].text);
        Assert.Equal("Selected City Red Rock", Pm.CityNameText.text);
        Assert.Equal("$" + Job(2, 4)._cashPoints, Pm.CostText[4].text);
        Assert.True(NewAcceptButtonScript.instance.ThisButton.interactable);
        Assert.False(Scenes.MissionPoints[2].activeSelf);
    }

    [Fact]
    public void J05_JobList()
    {
        Load(1);
        Assert.True(Row(1).interactable);
        Assert.False(Row(1).transform.GetChild(3).gameObject.activeSelf);
        Assert.False(Row(2).interactable);
        Assert.True(Row(2).GetComponent<MissionButtonScript>().LockImage.enabled);

        // The details go into Text objects found by tag, so the tags Destination, Product,
        // distance and timetex must stay on those labels. The clicked row becomes
        // _currMissionIndex.
        Row(1).Click();
        Assert.Equal("Red Rock", GameObject.FindGameObjectWithTag("Destination").GetComponent<Text>().text);
        Assert.Equal("Timber", GameObject.FindGameObjectWithTag("Product").GetComponent<Text>().text);
        Assert.Equal("5 km", GameObject.FindGameObjectWithTag("distance").GetComponent<Text>().text);
        Assert.Equal("5 min", GameObject.FindGameObjectWithTag("timetex").GetComponent<Text>().text);
        Assert.Equal(1, NewGameManager.instance._currMissionIndex);

        NewGameManager.instance._currentCityNo = 1;
        // The rows are rebuilt for city 1 only by this call after the city number changes. Row 0
        // then shows 1100 and row 1 carries mission key 23.
        NewUIManager.instance.LevelSelectScreenPrompt();
        Assert.Equal(Job(1, 0)._shipMentTitle, Row(0).GetComponent<MissionButtonScript>()._shipmentTitles.text);
        Assert.Equal("1100", Row(0).GetComponent<MissionButtonScript>()._costs.text);
        Assert.Equal(23f, Row(1).GetComponent<MissionButtonScript>().missionkey);

        // All five rows open for this session, but unlockAllJobs reads 0; a missing key also reads
        // 0 through GetInt.
        Pm.UnclockAllJobs();
        for (int row = 0; row < 5; row++)
        {
            Assert.True(Row(row).interactable);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("unlockAllJobs"));
    }

    [Fact]
    public void J06_Accept()
    {
        Load(1);
        // The time limit for city 1 row 1 is 5 min 30 s, that is 330 s. This equals the fuel
        // maximum, and J11 subtracts the time taken from the same 330.
        AcceptJob(1, 1);
        TImerScript timer = TImerScript.instance;
        Assert.Equal(Job(1, 1)._dropPoint.position, Object.FindObjectOfType<NewDropPoint>().transform.position);
        Assert.Equal(5f, timer.minutes);
        Assert.Equal(30f, timer.seconds);
        Assert.True(timer.startCounter);
        Assert.True(Pm.Mission[6].activeSelf);
        Assert.Equal(1, Active(Pm.Mission));
        Assert.True(Pm.PickPoints[1].activeSelf);
        Assert.Equal(1, Active(Pm.PickPoints));
        Assert.True(Pm.PlayerTrailer[1].activeSelf);
        Assert.Equal(100f, Pm.GoodsDamageSlider.value);
        Assert.Equal(100f, Pm.GoodsDamageSlider.maxValue);
        Assert.Equal(330f, Pm.FuelSlider.maxValue);
        Assert.Equal(330f, Pm.FuelSlider.value);
        Assert.True(Pm.MissionActive);
        Assert.False(Pm.playerIns.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void J07_Decline()
    {
        Load(1);
        Program.Enter(Scenes.MissionPoints[0]);
        Pm.DeclineMission();
        Assert.False(Pm.JobPanel.activeSelf);
        Assert.True(Pm.PlayPanel.activeSelf);
        Assert.False(Pm.playerIns.GetComponent<Rigidbody>().isKinematic);
        // A declined point comes back on a timer: still hidden after 9.5 s and shown again by 10.5
        // s, so the delay lies between the two in 0.5 s steps.
        Engine.Run(9.5f, 0.5f);
        Assert.False(Scenes.MissionPoints[0].activeSelf);
        Engine.Run(1, 0.5f);
        Assert.True(Scenes.MissionPoints[0].activeSelf);
    }

    [Fact]
    public void J08_TrailerPickup()
    {
        Load(1);
        AcceptJob(0, 1);
        // Entering the drop point one second after accepting, before any trailer is picked up,
        // leaves the mission running and the trigger in place.
        Engine.Run(1, 0.1f);
        Program.Enter(Object.FindObjectOfType<DropPoinTrigger>().gameObject);
        Engine.Frame(0.1f);
        Assert.True(Pm.MissionActive);
        Assert.NotNull(Object.FindObjectOfType<DropPoinTrigger>());

        // The loose trailer 0 disappears, and the truck's own trailer shows only the loader at the
        // job's _trailerIndex.
        PickUpTrailer(0);
        TrailerManager trailers = Pm.playerIns.GetComponent<TrailerManager>();
        Assert.False(Pm.PlayerTrailer[0].activeSelf);
        Assert.True(trailers.Trailer.activeSelf);
        Assert.True(trailers.PlayerLoader[Job(0, 1)._trailerIndex].activeSelf);
        Assert.Equal(1, Active(trailers.PlayerLoader));
    }

    [Fact]
    public void J09_DrivingAJob()
    {
        Load(1);
        AcceptJob(2, 1);
        // Three one-second frames bring the timer to 05 : 58 and use some fuel, while the distance
        // label still reads 5 km.
        Engine.Run(3, 1);
        Assert.Equal("05 : 58", TImerScript.instance.timerText.text);
        Assert.Equal("5 km", Pm.DistaceText.text);
        Assert.True(Pm.FuelSlider.value < 357.1f);
        // 100 units short of the drop point the label reads 25 m after one frame, so the shown
        // distance is not the raw unit count.
        Pm.playerIns.transform.position = Job(2, 1)._dropPoint.position + new Vector3(0, 0, -100);
        Engine.Frame(0.1f);
        Assert.Equal("25 m", Pm.DistaceText.text);

        RCCCarControllerV2 car = Pm.playerIns.GetComponent<RCCCarControllerV2>();
        // At 70 km/h a fine of 100 comes off the 200 start, leaving Gold at 100. Slowing to 40
        // closes the panel, and at 81 the fine total shown grows to 500 while the saved money is
        // 0.
        car.speed = 70;
        Engine.Run(0.3f, 0.1f);
        Assert.Equal("70 Km/h", Pm.SpeedText.text);
        Assert.Equal(100, Pm.Gold);
        Assert.True(Pm.FinePanel.activeSelf);
        Assert.Contains("Total Fine = 100 $", Pm.SpeedFineText.text);
        car.speed = 40;
        Engine.Frame(0.1f);
        Assert.False(Pm.FinePanel.activeSelf);
        car.speed = 81;
        Engine.Frame(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("MyMoney"));
        Assert.Contains("Total Fine = 500 $", Pm.SpeedFineText.text);

        // With 0 minutes and 0.05 s left, the first 0.1 s frame runs the timer out; the game then
        // shows the timeout panel and pauses with timeScale 0.
        TImerScript.instance.minutes = 0;
        TImerScript.instance.seconds = 0.05f;
        Engine.Run(0.2f, 0.1f);
        Assert.Equal("00 : 00", TImerScript.instance.timerText.text);
        Assert.True(Pm.TimeOutPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Pm.FuelSlider.value = 100;
        Pm.PanelSettings(22);
        Assert.Equal(280f, Pm.FuelSlider.value);
        Assert.Equal(1f, Time.timeScale);
        Pm.PanelSettings(23);
        // Frame(0) lets the label catch up with the extra 1:30 from PanelSettings(23) without
        // using any of it. After 91 s more the time has run out again and play is paused.
        Engine.Frame(0);
        Assert.Equal("01 : 30", TImerScript.instance.timerText.text);
        Engine.Run(91, 0.5f);
        Assert.Equal("00 : 00", TImerScript.instance.timerText.text);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void J10_Cargo()
    {
        Load(1);
        AcceptJob(0, 0);
        PickUpTrailer(0);
        GameObject[] cargo = Pm.playerIns.GetComponentInChildren<TransportCargo>().cargo;
        var wall = new GameObject("Wall");
        // A hit costs a different amount depending on what is struck. The 2 given for the truck
        // against its own cargo costs 0.02 (100 to 99.98), while 1 against the wall costs a full
        // point (99.98 to 98.98). Precision 3 compares after rounding to three decimals.
        Hit(Pm.playerIns, cargo[0], 2);
        Assert.Equal(99.98f, Pm.GoodsDamageSlider.value, 3);
        Hit(Pm.playerIns, wall, 1);
        Assert.Equal(98.98f, Pm.GoodsDamageSlider.value, 3);

        // Cargo is knocked loose only by something other than the truck: touching the truck keeps
        // its parent, while hitting the wall clears it.
        Hit(cargo[0], Pm.playerIns, 1);
        Assert.NotNull(cargo[0].transform.parent);
        Hit(cargo[0], wall, 1);
        Assert.Null(cargo[0].transform.parent);
        // Losing one piece does not end the job. Losing the second drops goods health to 0, opens
        // the goods panel and pauses the game.
        Engine.Frame(0.1f);
        Assert.False(Pm.GoodsPanel.activeSelf);
        Hit(cargo[1], wall, 1);
        Engine.Frame(0.1f);
        Assert.Equal(0f, Pm.GoodsDamageSlider.value);
        Assert.True(Pm.GoodsPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void J11_Delivery()
    {
        // Money is set to 1000 before Load, so the payout can be read as the rise above that
        // figure.
        PlayerPrefs.SetInt("MyMoney", 1000);
        Load(1);
        AcceptJob(1, 1);
        PickUpTrailer(1);
        // One wall hit and one hit on the cargo object bring goods health below 100, which the
        // damage charge checked below needs.
        Hit(Pm.playerIns, new GameObject("Wall"), 1);
        Hit(Pm.playerIns, Pm.playerIns.GetComponentInChildren<CargoDamage>().gameObject, 1);
        Engine.Run(20, 0.5f);
        Deliver();

        NewDropPoint drop = NewDropPoint.instance;
        Assert.True(Pm.CompletePanel.activeSelf);
        Assert.True(NewUIManager.instance._levelCompletePannelFinishScreen.activeSelf);
        Assert.True(Pm.playerIns.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Pm.playerIns.GetComponent<TrailerManager>().Trailer.activeSelf);
        Assert.False(Pm.Mission[6].activeSelf);
        Assert.False(Pm.MissionActive);

        float taken = TImerScript.instance._thetimetaken;
        Assert.Equal(taken.ToString("f0") + " secs", drop._timetakentextminutes.text);
        // The bonus is 25 for each whole second left of the 330. For example, 20.4 s taken leaves
        // 309.6, which rounds to 310 and gives 7750.
        Assert.Equal(Mathf.RoundToInt(330 - taken) * 25f, drop._toytymBonus._earnedRewards);
        Assert.Equal("$200", drop._dstb._thistext.text);
        Assert.Equal("160", drop._experInts._thistext.text);
        Assert.Equal("$1350", drop._jbInst._thistext.text);
        // The charge is the part of the 1350 job pay lost to damage: at health 98.5 it is 1350 -
        // 1329.75 = 20.25. A charge above 13 means health fell below about 99.04.
        float charge = 1350 - Pm.GoodsDamageSlider.value * 1350 / 100;
        Assert.True(charge > 13);
        Assert.Equal("$" + charge, drop._gdch._thistext.text);
        Assert.Equal("$0", drop._traffcVic._thistext.text);
        // The total is the time bonus plus the $200 distance pay and the $1350 job pay, minus the
        // charge. The traffic line shows $0 and is not part of it. The saved money adds this
        // total, rounded, to the preset 1000.
        float total = drop._toytymBonus._earnedRewards + 200 + 1350 - charge;
        Assert.Equal("$" + total, drop._totalrvnInst._thistext.text);
        Assert.Equal(1000 + Mathf.RoundToInt(total), PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal(160, PlayerPrefs.GetInt("xpPoints"));
        Assert.Equal("160", drop._exPointsTextRty.text);
        Assert.Equal("Level 1", drop._levelText.text);
        Assert.True(PlayerPrefs.HasKey("25"));
    }

    [Fact]
    public void J12_AfterDelivery()
    {
        Load(1);
        AcceptJob(0, 0);
        PickUpTrailer(0);
        Deliver();
        // MissionContinue frees the truck, hides the job trailer and brings back mission point 0.
        // It also reactivates all four pick points, after J06 showed the job narrowing them to
        // one.
        Pm.MissionContinue();
        Assert.True(Pm.PlayPanel.activeSelf);
        Assert.False(Pm.CompletePanel.activeSelf);
        Assert.False(Pm.playerIns.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Pm.PlayerTrailer[0].activeSelf);
        Assert.True(Scenes.MissionPoints[0].activeSelf);
        Assert.Equal(4, Active(Pm.PickPoints));

        // playerCar is cleared first, so the Same check further down proves that
        // ContinueLevelCOmplete hands the camera the player's truck again.
        RCCCarCamera.instance.playerCar = null;
        NewUIManager.instance.ContinueLevelCOmplete();
        NewDropPoint drop = NewDropPoint.instance;
        // All four reward figures go back to 0, so the next delivery's summary does not add to
        // this one.
        Assert.Equal(0f, drop._toytymBonus._earnedRewards + drop._jbInst._earnedRewards + drop._gdch._rewards + drop._dstb._earnedRewards);
        Assert.Null(Object.FindObjectOfType<NewDropPoint>());
        Assert.Null(GameObject.FindGameObjectWithTag("loadedTruck"));
        Assert.Same(Pm.playerIns.transform, RCCCarCamera.instance.playerCar);
        Engine.Run(3.5f, 0.1f);
        Assert.Equal("00 : 00", TImerScript.instance.timerText.text);
        Assert.Equal(0f, TImerScript.instance.minutes);
    }

    [Fact]
    public void J13_PauseAndSettings()
    {
        Load(1);
        UIAnimation.instance.SettingsPage[0].hasOnComplete = true;
        // Escape during play opens settings together with the pause panel and stops time. In the
        // garage (after Load(0) below) the same key opens the exit panel instead.
        Input.Press(KeyCode.Escape);
        Engine.Frame(0.1f);
        Assert.True(Pm.SettingPanel.activeSelf && Pm.PausePanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        UIAnimation.instance.SettingsToGarage();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Pm.PauseGame);
        Assert.Equal("forward", UIAnimation.instance.HomePage[0].played);
        Pm.PanelSettings(4);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Pm.PausePanel.activeSelf && Pm.PauseGame);
        Pm.GameContinue();
        Assert.Equal(1f, Time.timeScale);

        NewUIManager.instance.PausePannel();
        Assert.False(GUI.enabled);
        Assert.False(Pm.playerIns.GetComponent<RCCCarControllerV2>().steeringWheelControl);
        // con is set to 1, the value SteeringSelect saves in J14, so resuming brings back
        // steering-wheel control as well as the GUI.
        PlayerPrefs.SetInt("con", 1);
        NewUIManager.instance.ContinuePauseButton();
        Assert.True(GUI.enabled);
        Assert.True(Pm.playerIns.GetComponent<RCCCarControllerV2>().steeringWheelControl);

        Load(0);
        // Opening settings from the garage leaves time running; screen 2 is the settings page.
        UIAnimation.instance.GarageToSettings();
        Assert.True(Pm.SettingPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2, UIAnimation.instance.screenNum);
        Input.Press(KeyCode.Escape);
        Engine.Frame(0.1f);
        Assert.True(Pm.ExitPanel.activeSelf);
    }

    [Fact]
    public void J14_SteeringMode()
    {
        Load(0);
        RCCCarControllerV2 car = Pm.playerIns.GetComponent<RCCCarControllerV2>();
        // These three options choose the steering wheel (13), the accelerometer (15) and buttons
        // (14), and each turns the previous mode off. The 15-then-13 order in scene 1 checks that
        // only the wheel stays on.
        Pm.PanelSettings(13);
        Engine.Frame(0.1f);
        Assert.True(car.steeringWheelControl && Pm.SteerOn.activeSelf);
        Pm.PanelSettings(15);
        Assert.True(car.useAccelerometerForSteer && Pm.AccelerometerOn.activeSelf);
        Pm.PanelSettings(14);
        Assert.False(car.steeringWheelControl || car.useAccelerometerForSteer);

        NewUIManager ui = NewUIManager.instance;
        // SteeringSelect saves con as 1 and swaps the button sprite, and ButtonControl saves 0.
        // SteeringOrButtons applies whatever con holds to the car.
        ui.SteeringSelect();
        Assert.Equal(1, PlayerPrefs.GetInt("con"));
        Assert.Same(ui._swipeInages[1], ui._steeringButtons.GetComponent<Image>().sprite);
        ui.SteeringOrButtons();
        Assert.True(car.steeringWheelControl);
        ui.ButtonControl();
        Assert.Equal(0, PlayerPrefs.GetInt("con"));
        ui.SteeringOrButtons();
        Assert.False(car.steeringWheelControl);

        Load(1);
        // The car component is fetched again after Load(1) instead of keeping the reference from
        // scene 0.
        car = Pm.playerIns.GetComponent<RCCCarControllerV2>();
        Pm.PanelSettings(15);
        Pm.PanelSettings(13);
        Engine.Frame(0.1f);
        Assert.True(car.steeringWheelControl && !car.useAccelerometerForSteer);
    }

    [Fact]
    public void J15_TruckControls()
    {
        Load(1);
        RCCCarControllerV2 car = Pm.playerIns.GetComponent<RCCCarControllerV2>();
        // StartEngine needs a frame before engineRunning is true. PlayGame starts the engine again
        // after it has been switched off by hand.
        NewUIManager.instance.StartEngine();
        Engine.Frame(0.1f);
        Assert.True(car.engineRunning);
        Assert.True(Pm.EngineStart_UI.GetComponent<Image>().enabled);
        car.engineRunning = false;
        Pm.PlayGame();
        Assert.True(car.engineRunning);

        Pm.HeadLightON();
        Assert.True(car.headLightsOn && Pm.HeadLight_On_UI.GetComponent<Image>().enabled);

        LightManager lights = Pm.playerIns.GetComponent<LightManager>();
        // The left indicator blinks: it is on at 0.7 s and off by 1.2 s. After a second TurnLeft
        // it is off at the 2 s mark. The hazard lights are sampled in 0.05 s steps and light both
        // sides at 1.8 s.
        Pm.TurnLeft();
        Engine.Run(0.7f, 0.1f);
        Assert.True(lights.LightLeft[0].enabled && Pm.LeftIn.GetComponent<Image>().enabled);
        Engine.Run(0.5f, 0.1f);
        Assert.False(lights.LightLeft[0].enabled || Pm.LeftIn.GetComponent<Image>().enabled);
        Pm.TurnLeft();
        Engine.Run(2, 0.1f);
        Assert.False(lights.LightLeft[0].enabled);
        Pm.TurnBothOn();
        Engine.Run(1.8f, 0.05f);
        Assert.True(lights.LightLeft[1].enabled && lights.LightRight[1].enabled && Pm.RightIn.GetComponent<Image>().enabled);

        Pm.HornPlay();
        Assert.True(Pm.playerIns.GetComponent<SoundManager>().Horn.isPlaying);
        // Each GearChange flips GBI, GFI and GearUp, and each HandBreackButton flips the rigidbody
        // between FreezePosition and None.
        Pm.GearChange();
        Assert.True(Pm.GBI.activeSelf && !Pm.GFI.activeSelf && !Pm.GearUp);
        Pm.GearChange();
        Assert.True(Pm.GFI.activeSelf && Pm.GearUp);

        Pm.HandBreackButton();
        Assert.Equal(RigidbodyConstraints.FreezePosition, Pm.playerIns.GetComponent<Rigidbody>().constraints);
        Pm.HandBreackButton();
        Assert.Equal(RigidbodyConstraints.None, Pm.playerIns.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void J16_SoundAndEffects()
    {
        Load(1);
        SoundManager sound = Pm.playerIns.GetComponent<SoundManager>();
        // The slider values reach the audio sources only after a frame: the effects slider sets
        // the horn volume and the music slider sets the background music volume.
        Pm.EffectSlider.value = 0.3f;
        Pm.MusicSlider.value = 0.6f;
        Engine.Frame(0.1f);
        Assert.Equal(0.3f, sound.Horn.volume);
        Assert.Equal(0.6f, sound.BGMusic.volume);
        sound.PlayMusic();
        Assert.False(sound.BGMusic.playOnAwake);

        // The exhaust's AudioSource plays one of its SmokeParticles extinguishSounds, and its
        // particle system runs with size 2, speed 2 and lifetime 1.5.
        GameObject exhaust = Pm.playerIns.GetComponentInChildren<SmokeParticles>().gameObject;
        Assert.Contains(exhaust.GetComponent<AudioSource>().clip, exhaust.GetComponent<SmokeParticles>().extinguishSounds);
        Assert.True(exhaust.GetComponent<AudioSource>().isPlaying);
        ParticleSystem smoke = exhaust.GetComponentInChildren<ParticleSystem>();
        Assert.Equal(new[] { 2f, 2f, 1.5f }, new[] { smoke.startSize, smoke.startSpeed, smoke.startLifetime });
        Assert.True(smoke.isPlaying);
    }

    [Fact]
    public void J17_Menus()
    {
        Load(0);
        UIAnimation menus = UIAnimation.instance;
        // screenNum records the open page: 0 garage, 1 store, 2 settings (J13), 3 city map, 4 job
        // page, 5 complete.
        menus.GarageToStore();
        Assert.True(Pm.StorePanel.activeSelf);
        Assert.Equal(1, menus.screenNum);
        menus.StoreToGarage();
        Assert.True(Pm.HomeGarage.activeSelf && !Pm.StorePanel.activeSelf);
        Assert.Equal("backwards", menus.Store[0].played);
        Assert.Equal(0, menus.screenNum);

        menus.GarageToCityMap();
        Assert.True(Pm.CityMapPanel.activeSelf);
        Assert.Equal(3, menus.screenNum);
        Pm.CitySelected(2);
        Assert.Equal(2, PlayerPrefs.GetInt("SpawnPoint"));
        menus.CityMapToGarage();
        Assert.Equal(0, menus.screenNum);

        // Calling PanelSettings(11) twice toggles the info panel open and then closed.
        Pm.PanelSettings(11);
        Assert.True(Pm.InfoPanel.activeSelf);
        Pm.PanelSettings(11);
        Assert.False(Pm.InfoPanel.activeSelf);

        menus.JobPage[0].hasOnComplete = true;
        menus.GameToJobPage();
        Assert.True(Pm.JobPanel.activeSelf);
        Assert.Equal(4, menus.screenNum);
        menus.JobPageToGame();
        Assert.False(Pm.JobPanel.activeSelf);
        menus.CompleteJob();
        Assert.True(Pm.CompletePanel.activeSelf);
        Assert.Equal(5, menus.screenNum);
        // Ad calls are counted through the calls fields: one for CompleteJob on ChartBoostOnE, and
        // one for ExitOnButton on adMobManager.
        Assert.Equal(1, Object.FindObjectOfType<ChartBoostOnE>().calls);
        menus.CompleteToGame();
        Assert.False(Pm.CompletePanel.activeSelf);

        menus.GarageToStore();
        menus.ExitOnButton();
        Assert.True(Pm.ExitPanel.activeSelf);
        Assert.Equal(1, Object.FindObjectOfType<adMobManager>().calls);
        // Closing the exit panel returns to the page that was open before it, here the store.
        Pm.ExitToGame();
        Assert.False(Pm.ExitPanel.activeSelf);
        Assert.True(Pm.StorePanel.activeSelf);

        // Quitting and opening a link are checked through Application.quitCalled and
        // Application.openedURL.
        Pm.QuitGame();
        Assert.True(Application.quitCalled);
        Pm.MoreGames("https://example.org/games");
        Assert.Equal("https://example.org/games", Application.openedURL);
        Load(2);
        Assert.Equal(1, Object.FindObjectOfType<adMobManager>().calls);
    }

    [Fact]
    public void J18_Scenes()
    {
        Load(0);
        // Each scene change shows its loading screen at once and switches the active scene on the
        // next frame. It saves the scene as ThisScene: PlayOne 1, Home 2, garage 0.
        Pm.SceneTwo();
        Assert.True(Pm.LoadingScreen.activeSelf);
        Engine.Frame(0.1f);
        Assert.Equal("PlayOne", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("ThisScene"));

        Pm.playerIns.transform.position = new Vector3(7, 0, 7);
        // The truck goes back onto spawn point 0 and is held kinematic at first, then released by
        // 1.1 s.
        Pm.RetryTransform();
        Assert.Equal(Pm.SpawnPoints[0].transform.position, Pm.playerIns.transform.position);
        Assert.True(Pm.playerIns.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(1.1f, 0.1f);
        Assert.False(Pm.playerIns.GetComponent<Rigidbody>().isKinematic);

        Pm.SceneThree();
        Engine.Frame(0.1f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(2, PlayerPrefs.GetInt("ThisScene"));
        // Within 0.3 s, Drive removes the homeScr object, gives the camera the player's truck and
        // hides its loading panel again.
        NewUIManager.instance.Drive();
        Assert.True(NewUIManager.instance._loadingPannel.activeSelf);
        Engine.Run(0.3f, 0.1f);
        Assert.Null(GameObject.FindGameObjectWithTag("homeScr"));
        Assert.Same(Pm.playerIns.transform, RCCCarCamera.instance.playerCar);
        Assert.False(NewUIManager.instance._loadingPannel.activeSelf);

        Pm.HomeCall();
        Assert.True(Pm.LoadingScreen.activeSelf);
        Engine.Frame(0.1f);
        Assert.Equal("garage", SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("ThisScene"));
        // SceneOne makes the main camera clear to solid black.
        Pm.SceneOne();
        Assert.Equal(CameraClearFlags.SolidColor, Camera.main.clearFlags);
        Assert.Equal(Color.black, Camera.main.backgroundColor);
    }

    [Fact]
    public void J19_SpecialOffer()
    {
        // The current culture is saved so it can be put back. The offer start written under en-US
        // must still be read correctly under de-DE, which formats dates differently.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Load(0);
        int hours = PlayerPrefs.GetInt("OFFER_DUR");
        // Offer lengths are multiples of 12 hours, from 12 to 72.
        Assert.Contains(hours, new[] { 12, 24, 36, 48, 60, 72 });
        Assert.True(Pm.SpacialOfferButton.activeSelf);
        // Right after Load the countdown shows hours - 1 with 59 minutes and 50 to 59 seconds; for
        // 24 hours that is 23:59:5x. Load must therefore finish within ten seconds of the offer
        // start.
        Assert.Matches("^" + (hours - 1) + ":59:5[0-9]$", Pm.SpacialOfferTimer.text);
        string start = PlayerPrefs.GetString("OFFER_START");
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Load(0);
        // The culture is restored before the asserts, so a failing assert cannot leave de-DE set
        // for later tests.
        CultureInfo.CurrentCulture = culture;
        Assert.True(Pm.SpacialOfferButton.activeSelf);
        // The reload keeps the stored start and duration instead of drawing a new offer.
        Assert.Equal(start, PlayerPrefs.GetString("OFFER_START"));
        Assert.Equal(hours, PlayerPrefs.GetInt("OFFER_DUR"));
        Input.Press(KeyCode.T);
        Engine.Frame(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("OFFER_AVAIL"));
        Assert.False(Pm.SpacialOfferButton.activeSelf);

        PlayerPrefs.SetInt("OFFER_AVAIL", 1);
        // A start exactly hours ago, written in the invariant culture, makes the offer expire on
        // the next Load, which clears OFFER_AVAIL.
        PlayerPrefs.SetString("OFFER_START", System.DateTime.Now.AddHours(-hours).ToString(CultureInfo.InvariantCulture));
        Load(0);
        Assert.Equal(0, PlayerPrefs.GetInt("OFFER_AVAIL"));

        // spacialOfferCall and SuccessPromtCall each toggle their panel: the first call here hides
        // it and the second shows it again.
        Pm.spacialOfferCall();
        Assert.False(Pm.SpacialOfferPanel.activeSelf);
        Pm.spacialOfferCall();
        Assert.True(Pm.SpacialOfferPanel.activeSelf);
        PlayerPrefs.SetInt("AdRemove", 1);
        // With AdRemove saved as 1, SpacialPurchaseCheck hides the offer button in scene 0 and
        // shows the unlock-trucks button in scene 2.
        Pm.SpacialPurchaseCheck();
        Assert.False(Pm.SpacialOfferButton.activeSelf);
        Load(2);
        Pm.SpacialPurchaseCheck();
        Assert.True(Pm.unclockTrucksButton.activeSelf);
        Pm.SuccessPromtCall();
        Assert.False(Pm.IAPSuccesPrompt.activeSelf);
        Pm.SuccessPromtCall();
        Assert.True(Pm.IAPSuccesPrompt.activeSelf);
    }

    [Fact]
    public void J20_GoldAndSaveData()
    {
        Load(0);
        // 200 + 300 = 500.
        Pm.GetMoreGold(300);
        Assert.Equal("500", Pm.GoldText.text);
        Assert.Equal(500, PlayerPrefs.GetInt("MyMoney"));
        // SetGold writes whatever Gold holds, here 50, to both the label and MyMoney.
        Pm.Gold = 50;
        Pm.SetGold();
        Assert.Equal("50", Pm.GoldText.text);
        Assert.Equal(50, PlayerPrefs.GetInt("MyMoney"));
        Pm.ResetSaveData();
        Assert.False(PlayerPrefs.HasKey("MyMoney") || PlayerPrefs.HasKey("3") || PlayerPrefs.HasKey("ThisTruck"));
        // After the reset deletes the keys, GetGold falls back to the 200 start.
        Pm.GetGold();
        Assert.Equal("200", Pm.GoldText.text);
    }

    [Fact]
    public void J21_ProfileAndAchievements()
    {
        PlayerPrefs.SetInt("MyMoney", 6000);
        PlayerPrefs.SetString("name", "Ann");
        Load(1);
        Assert.Equal("Guest", Pm.PlayerNameText.text);
        Assert.Same(Pm.PlayerGuestImage, Pm.PlayerImage.sprite);
        // Social.calls is cleared before each step, so only the calls made by that step are
        // compared.
        Social.calls.Clear();
        Pm.showMyAchievement();
        Assert.Equal(new[] { "Authenticate" }, Social.calls);

        Social.calls.Clear();
        AcceptJob(0, 0);
        PickUpTrailer(0);
        Deliver();
        // Even with 6000 money, the delivery reports only the first cash achievement and saves
        // none of cash1, cash2 or FirstJobDone.
        Assert.Equal(new[] { "ReportProgress ACHIEVEMENT_ID_CASH_1" }, Social.calls);
        Assert.False(PlayerPrefs.HasKey("cash1") || PlayerPrefs.HasKey("cash2") || PlayerPrefs.HasKey("FirstJobDone"));
    }

    [Fact]
    public void J22_MapAndCameras()
    {
        Load(1);
        Assert.Same(Pm.playerIns, bl_MiniMap.instance.m_Target);
        bl_MiniMap.isFullScreen = true;
        Pm.MapClick();
        Assert.Equal(0.5f, Pm.MiniMap.GetComponent<RectTransform>().anchorMax.x);
        bl_MiniMap.isFullScreen = false;
        Pm.MiniMapCall();
        Assert.Equal(0f, Pm.MiniMap.GetComponent<RectTransform>().anchorMin.y);

        GameObject mapCamera = GameObject.FindGameObjectWithTag("miniMapCamera");
        // No frame runs between moving the truck and the check, yet the map camera keeps its
        // offset to the truck after SetCameraChild.
        Object.FindObjectOfType<MiniMapManager>().SetCameraChild();
        Vector3 offset = mapCamera.transform.position - Pm.playerIns.transform.position;
        Pm.playerIns.transform.position = new Vector3(40, 0, 90);
        Assert.Equal(Pm.playerIns.transform.position + offset, mapCamera.transform.position);

        // Only pick point 2 stays active, with its map marker shown; PickPointsActive then brings
        // all four back.
        Pm.PickPointActive(2, 0);
        Assert.Equal(1, Active(Pm.PickPoints));
        Assert.False(Pm.PickPoints[0].GetComponentInChildren<bl_MiniMapItem>().shown);
        Assert.True(Pm.PickPoints[2].GetComponentInChildren<bl_MiniMapItem>().shown);
        Pm.PickPointsActive();
        Assert.Equal(4, Active(Pm.PickPoints));

        Transform orbit = Object.FindObjectOfType<CamRotation>().transform;
        // Over one second the orbiting object moves but keeps its distance to the truck, to two
        // decimals.
        float radius = Vector3.Distance(orbit.position, Pm.playerIns.transform.position);
        Vector3 before = orbit.position;
        Engine.Run(1, 0.1f);
        Assert.Equal(radius, Vector3.Distance(orbit.position, Pm.playerIns.transform.position), 2);
        Assert.NotEqual(before, orbit.position);
        Transform looker = Object.FindObjectOfType<LookAtObject>().transform;
        // LookAtObject must face the main camera: its forward (0, 0, 1), turned by its rotation
        // and scaled by the camera distance, must land on the camera offset. For example, a camera
        // 10 straight ahead gives (0, 0, 10).
        Vector3 facing = looker.rotation * new Vector3(0, 0, 1);
        Vector3 toTarget = Camera.main.transform.position - looker.position;
        Assert.Equal(0f, Vector3.Distance(facing * Vector3.Distance(toTarget, new Vector3()), toTarget), 2);

        Pm.CameraCount = 6;
        Engine.Frame(0.1f);
        Assert.False(Pm.MiniMap.activeSelf || Pm.Meter1.activeSelf);
        Pm.CameraCount = 0;
        Engine.Frame(0.1f);
        Assert.True(Pm.MiniMap.activeSelf && Pm.Meter5.activeSelf);
        Pm.CameraCount = 1;
        // With CameraCount 1, StartCameraUI hides the play panel.
        Pm.StartCameraUI();
        Assert.False(Pm.PlayPanel.activeSelf);
    }
}
