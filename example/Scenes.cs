// The game's three scenes, built in code as the scene files would hold them (the scene files are not
// here), and registered with the engine stand-in: 0 "garage", 1 "PlayOne", 2 "Home".
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Effects;

public static class Scenes
{
    public static readonly string[] CityNames = { "Harbor City", "Pine Valley", "Red Rock", "Lakeside" };
    public static readonly string[] Products = { "Steel", "Timber", "Fuel", "Grain", "Cars" };

    // Each city's mission keys; NewGameManager's Awake unlocks the first two of each.
    public static readonly int[,] Keys = { { 3, 5, 7, 9, 11 }, { 17, 23, 25, 27, 29 }, { 41, 43, 45, 47, 49 }, { 61, 67, 69, 71, 73 } };

    public static GameObject[] MissionPoints;

    public static void Register()
    {
        SceneManager.AddScene(0, "garage", Build);
        SceneManager.AddScene(1, "PlayOne", Build);
        SceneManager.AddScene(2, "Home", Build);
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name);
        go.tag = tag;
        if (parent)
        {
            go.transform.position = parent.transform.position;
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new()
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    static Sprite Art(string name)
    {
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    static T[] Many<T>(string name, int count, GameObject parent = null) where T : Component, new()
    {
        var made = new T[count];
        for (int i = 0; i < count; i++)
        {
            made[i] = Make<T>(name + i, parent);
        }
        return made;
    }

    static GameObject[] Many(string name, int count, GameObject parent = null)
    {
        var made = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            made[i] = Make(name + i, parent);
        }
        return made;
    }

    /// <summary>
    /// Gives every public GameObject, Text, Image, Slider, Button and DOTweenAnimation field that is
    /// still unset its own blank object, as a scene's blank panels.
    /// </summary>
    static void Blanks(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) != null)
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Make(field.Name));
            }
            else if (field.FieldType == typeof(Text) || field.FieldType == typeof(Image) || field.FieldType == typeof(Slider)
                || field.FieldType == typeof(Button) || field.FieldType == typeof(DOTweenAnimation))
            {
                MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType);
                field.SetValue(script, add.Invoke(Make(field.Name), null));
            }
        }
    }

    static void Build()
    {
        PlayManager pm = Make<PlayManager>("PlayManager");
        var city = new GameObject[4];
        for (int c = 0; c < 4; c++)
        {
            city[c] = Make(CityNames[c]);
            city[c].transform.position = new Vector3(c * 5000, 0, 0);
        }

        // The game's data: four cities of five missions.
        NewGameManager gm = Make<NewGameManager>("NewGameManager");
        for (int c = 0; c < 4; c++)
        {
            var level = new GameLevels { _cityNo = c, _missions = new Missions[5] };
            for (int m = 0; m < 5; m++)
            {
                GameObject drop = Make("Drop" + m, city[c]);
                drop.transform.position = city[c].transform.position + new Vector3(0, 0, 1000 + 250 * m);
                string destination = CityNames[(c + m + 1) % 4];
                level._missions[m] = new Missions
                {
                    _pickUpPoint = city[c].transform,
                    _dropPoint = drop.transform,
                    _timers = 240 + 60 * m + 30 * c,
                    _trailerIndex = m % 3,
                    _keyIndex = Keys[c, m],
                    _expPoints = 100 + 50 * m + 10 * c,
                    _cashPoints = 1000 + 250 * m + 100 * c,
                    _cityNo = c,
                    _shipMentTitle = Products[m] + " to " + destination,
                    _destination = destination,
                    _product = Products[m],
                    _time = (4 + m) + " min",
                    _distance = (4 + m) + " km",
                    CouriorCompany = Products[m] + " Logistics",
                    CityName = CityNames[c],
                    CouriorType = Products[m],
                    CouriorCity = destination,
                    ShowDistance = (4 + m) + " km",
                    ShowTime = (4 + m) + " min"
                };
            }
            gm._gmMissionsLevels.Add(level);
        }

        // The finish screen's counters.
        TotalTImeBonus timeBonus = Make<TotalTImeBonus>("TotalTImeBonus");
        DistanceBonus distanceBonus = Make<DistanceBonus>("DistanceBonus");
        ExperiencePts experience = Make<ExperiencePts>("ExperiencePts");
        JobMoneyBonus jobMoney = Make<JobMoneyBonus>("JobMoneyBonus");
        GoodDamageCharges damage = Make<GoodDamageCharges>("GoodDamageCharges");
        TrafficViolationCharges traffic = Make<TrafficViolationCharges>("TrafficViolationCharges");
        TotalRevenueBonus revenue = Make<TotalRevenueBonus>("TotalRevenueBonus");
        foreach (Component counter in new Component[] { timeBonus, distanceBonus, experience, jobMoney, damage, traffic, revenue })
        {
            counter.gameObject.AddComponent<Text>();
        }
        TImerScript timer = Make<TImerScript>("Timer");
        timer.gameObject.AddComponent<Text>();
        NewUIManager ui = Make<NewUIManager>("NewUIManager");

        // The drop point prefab: the trigger's Destroy of its own object leaves the root's routine
        // running.
        GameObject dropPoint = Make("DropPoint");
        NewDropPoint ndp = dropPoint.AddComponent<NewDropPoint>();
        ndp._uimng = ui;
        ndp._gmngInst = gm;
        ndp._tmInst = timer;
        ndp._toytymBonus = timeBonus;
        ndp._dstb = distanceBonus;
        ndp._jbInst = jobMoney;
        ndp._toRb = revenue;
        ndp._gdch = damage;
        ndp._traffcVic = traffic;
        ndp._totalrvnInst = revenue;
        ndp._experInts = experience;
        ndp._levelText = Make<Text>("LevelText");
        ndp._exPointsTextRty = Make<Text>("XpText");
        ndp._timetakentextminutes = Make<Text>("TimeTakenText");
        ndp._distancetakentext = Make<Text>("DistanceTakenText");
        GameObject dropTrigger = Make("DropTrigger", dropPoint);
        dropTrigger.AddComponent<Collider>();
        dropTrigger.AddComponent<DropPoinTrigger>().instance = dropTrigger.AddComponent<bl_MiniMapItem>();
        gm._dropPoint = Engine.MakeAsset(dropPoint);

        // The four trucks; truck 3, the first-run truck, is owned.
        pm.TruckName = new[] { "Road Runner", "Hauler", "Big Rig", "Tuff enforcer" };
        pm.TruckPrice = new[] { 100, 5000, 10000, 0 };
        pm.playerTruck = new GameObject[4];
        for (int t = 0; t < 4; t++)
        {
            GameObject truck = Make("Truck" + t, null, "Player");
            pm.playerTruck[t] = truck;
            truck.AddComponent<RCCCarControllerV2>();
            truck.AddComponent<Rigidbody>();
            truck.AddComponent<ManagerOnTruck>();
            Make("Cab", Make("Body", truck), "mainTruck").AddComponent<Collider>();
            SoundManager sound = truck.AddComponent<SoundManager>();
            sound.Horn = Make<AudioSource>("Horn", truck);
            sound.BGMusic = Make<AudioSource>("BGMusic", truck);
            LightManager lights = truck.AddComponent<LightManager>();
            lights.LightLeft = Many<Light>("LeftLight", 2, truck);
            lights.LightRight = Many<Light>("RightLight", 2, truck);
            TrailerManager trailers = truck.AddComponent<TrailerManager>();
            trailers.Trailer = Make("Trailer", truck, "TrailerNew");
            trailers.PlayerLoader = new GameObject[3];
            for (int l = 0; l < 3; l++)
            {
                TransportCargo loader = Make<TransportCargo>("Loader" + l, trailers.Trailer);
                loader.cargo = new GameObject[2];
                loader.cargoPos = Many("CargoPos", 2, loader.gameObject);
                for (int p = 0; p < 2; p++)
                {
                    loader.cargo[p] = Make<CargoDamage>("Cargo" + p, loader.gameObject).gameObject;
                    loader.cargo[p].AddComponent<Collider>();
                }
                trailers.PlayerLoader[l] = loader.gameObject;
            }
            GameObject exhaust = Make("Exhaust", truck);
            exhaust.AddComponent<AudioSource>();
            exhaust.AddComponent<SmokeParticles>().extinguishSounds = new[] { new AudioClip { name = "Puff" }, new AudioClip { name = "Hiss" } };
            exhaust.AddComponent<ParticleSystemMultiplier>().multiplier = 2;
            Many<ParticleSystem>("Smoke", 2, exhaust);
        }

        // Each city's mission point, parked trailer, pick point and spawn point.
        MissionPoints = new GameObject[4];
        pm.PlayerTrailer = new GameObject[4];
        pm.PickPoints = new GameObject[4];
        pm.SpawnPoints = new GameObject[4];
        for (int c = 0; c < 4; c++)
        {
            pm.SpawnPoints[c] = Make("Spawn", city[c]);
            MissionPoints[c] = Make("MissionPoint", city[c]);
            MissionPoints[c].transform.position = city[c].transform.position + new Vector3(0, 0, 50);
            MissionPoints[c].AddComponent<Collider>();
            MissionPoints[c].AddComponent<MissionSelectTrigger>()._currentCityIndex = c;
            GameObject parked = Make("PlayerTrailer", city[c]);
            parked.transform.position = city[c].transform.position + new Vector3(0, 0, 100);
            TrailerManager parkedTrailer = parked.AddComponent<TrailerManager>();
            parkedTrailer.Trailer = Make("Hitch", parked);
            parkedTrailer.PlayerLoader = Many("Loader", 3, parked);
            GameObject pickup = Make("Pickup", parked);
            pickup.AddComponent<Collider>();
            pickup.AddComponent<SelectTrailerTriggerScript>();
            parked.SetActive(false);
            pm.PlayerTrailer[c] = parked;
            pm.PickPoints[c] = Make("PickPoint", city[c]);
            Make<bl_MiniMapItem>("Icon", pm.PickPoints[c]);
        }
        pm.Mission = Many("Mission", 20);
        foreach (GameObject mission in pm.Mission)
        {
            mission.SetActive(false);
        }

        // The HUD and the job board.
        pm.CurCityName = CityNames;
        pm.InCityLimit = 60;
        pm.OutCityLimit = 80;
        pm.PlayerGuestImage = Art("Guest");
        pm.TrailerSprite = new[] { Art("Trailer0"), Art("Trailer1"), Art("Trailer2") };
        pm.CourierCompany = Many<Text>("CourierCompany", 5);
        pm.CourierName = Many<Text>("CourierName", 5);
        pm.CourierType = Many<Text>("CourierType", 5);
        pm.TypeName = Many<Text>("TypeName", 5);
        pm.CourierDest = Many<Text>("CourierDest", 5);
        pm.CourierTime = Many<Text>("CourierTime", 5);
        pm.CostText = Many<Text>("CostText", 5);
        pm.TrailerImage = Many<Image>("TrailerImage", 5);
        foreach (string icon in new[] { "HandBrake_UI", "EngineStart_UI", "HeadLight_On_UI", "LeftIn", "RightIn" })
        {
            typeof(PlayManager).GetField(icon).SetValue(pm, Make<Image>(icon).gameObject);
        }
        pm.HandBrake_UI.SetActive(false);
        pm.LoadingScreen = Make("LoadingScreen");
        Many("Dot", 3, pm.LoadingScreen);
        Blanks(pm);

        // The level-select prompt: children 4 to 8 are the five mission rows.
        ui._lvlSelectPropmt = Make("LevelSelectPrompt");
        Many("Header", 4, ui._lvlSelectPropmt);
        for (int m = 0; m < 5; m++)
        {
            GameObject row = Make("Row" + m, ui._lvlSelectPropmt);
            row.AddComponent<Button>();
            MissionButtonScript button = row.AddComponent<MissionButtonScript>();
            button._shipmentTitles = Make<Text>("Title", Make("Label", row));
            button._costs = Make<Text>("Cost", button._shipmentTitles.gameObject);
            Many("Part", 2, row);
            button.LockImage = Make<Image>("Lock", row);
            button.Lock = Art("Lock");
            button.UnLock = Art("UnLock");
            button._missionIndex = m;
            button.missionkey = Keys[0, m];
        }
        ui._steeringButtons = Make<Image>("SteeringButtons").gameObject;
        ui._buttonsCOntrols = Make<Image>("ButtonsControls").gameObject;
        ui._swipeInages = new[] { Art("Swipe0"), Art("Swipe1"), Art("Swipe2"), Art("Swipe3") };
        ui._currentMissionTriggerPoint = Make("MissionStartPoint", null, "MissionStartPoint");
        Make("Marker", ui._currentMissionTriggerPoint);
        Blanks(ui);
        ui._levelCompletePannelFinishScreen.SetActive(false);
        foreach (string tag in new[] { "Destination", "Product", "distance", "timetex" })
        {
            Make<Text>(tag, null, tag);
        }
        Make("LoadedTruck", null, "loadedTruck");
        Make("HomeScreenTruck", null, "homeScr");
        Make("ContractsPage", null, "contractsPage");
        Button accept = Make<Button>("AcceptButton");
        accept.gameObject.AddComponent<NewAcceptButtonScript>().ThisButton = accept;

        UIAnimation animation = Make<UIAnimation>("UIAnimation");
        animation.Store = Many<DOTweenAnimation>("Store", 2);
        animation.HomePage = Many<DOTweenAnimation>("HomePage", 2);
        animation.SettingsPage = Many<DOTweenAnimation>("SettingsPage", 2);
        animation.CityMap = Many<DOTweenAnimation>("CityMap", 2);
        animation.JobPage = Many<DOTweenAnimation>("JobPage", 2);
        animation.JobCompletePage = Many<DOTweenAnimation>("JobCompletePage", 2);
        animation.ExitMenu = Many<DOTweenAnimation>("ExitMenu", 2);
        Blanks(animation);
        Blanks(Make<RealTimeCounts>("RealTimeCounts"));
        TruckConfig config = Make<TruckConfig>("TruckConfig");
        config.speed = Many("Speed", 5, config.gameObject);
        config.pickup = Many("Pickup", 5, config.gameObject);
        config.handling = Many("Handling", 5, config.gameObject);

        // Cameras, the minimap and the outside code's managers.
        Make<RCCCarCamera>("MainCamera", null, "MainCamera").gameObject.AddComponent<Camera>();
        Make<Camera>("MiniMapCamera", null, "miniMapCamera");
        Make<MiniMapManager>("MiniMapManager");
        Make<CamRotation>("OrbitCamera").transform.position = new Vector3(0, 10, -30);
        Make<LookAtObject>("Billboard").transform.position = new Vector3(0, 5, 20);
        Make<bl_MiniMap>("MiniMap");
        Make<RCCCarChange>("RCCCarChange");
        Make<adMobManager>("AdMob");
        Make<ChartBoostOnE>("ChartBoost");
    }
}
