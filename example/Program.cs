// Starts the game in the engine stand-in and plays one delivery from launch, acting as a player
// would, printing what the screen shows at each step. Exits non-zero if a script throws.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static PlayManager Pm
    {
        get { return PlayManager.instance; }
    }

    static void Show(string label, object value)
    {
        Console.WriteLine("== " + label + ": " + value);
    }

    /// <summary>
    /// Drives the truck into a trigger, which the engine reports to the trigger's scripts.
    /// </summary>
    public static void Enter(GameObject trigger)
    {
        Pm.playerIns.transform.position = trigger.transform.position;
        trigger.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("mainTruck").GetComponent<Collider>());
    }

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Run(1, 0.1f);
        Show("Garage gold", Pm.GoldText.text + " (saved " + PlayerPrefs.GetInt("MyMoney") + ")");
        Show("Player", Pm.PlayerNameText.text);

        Pm.TruckPanelC();
        Pm.TruckNext();
        Engine.Frame(0.1f);
        Show("Truck", Pm.NameText.text + " " + Pm.PriceText.text + ", drive " + (Pm.DriveButton.interactable ? "on" : "off"));
        Pm.BuyTruck();
        Engine.Frame(0.1f);
        Show("Bought", Pm.NameText.text + ", gold " + Pm.GoldText.text + ", drive " + (Pm.DriveButton.interactable ? "on" : "off"));

        Pm.SceneTwo();
        Engine.Run(1, 0.1f);
        Show("Scene", SceneManager.GetActiveScene().name);

        Enter(Scenes.MissionPoints[0]);
        Engine.Run(1, 0.1f);
        for (int i = 0; i < Pm.CourierCompany.Length; i++)
        {
            Show("Job " + i, Pm.CourierCompany[i].text + ", " + Pm.TypeName[i].text + ", " + Pm.CourierDest[i].text + ", " + Pm.CostText[i].text);
        }
        NewUIManager.instance._lvlSelectPropmt.transform.GetChild(5).GetComponent<Button>().Click();
        Show("Selected", GameObject.FindGameObjectWithTag("Destination").GetComponent<Text>().text + ", " + GameObject.FindGameObjectWithTag("Product").GetComponent<Text>().text);
        NewAcceptButtonScript.instance.ThisButton.Click();
        Engine.Run(2, 0.1f);
        Show("Timer", TImerScript.instance.timerText.text);
        Show("Distance", Pm.DistaceText.text);

        Enter(Pm.PlayerTrailer[0].GetComponentInChildren<SelectTrailerTriggerScript>().gameObject);
        Engine.Run(1, 0.1f);
        Show("Trailer hooked", Pm.playerIns.GetComponent<TrailerManager>().Trailer.activeSelf);

        RCCCarControllerV2 car = Pm.playerIns.GetComponent<RCCCarControllerV2>();
        car.speed = 72;
        Engine.Frame(0.1f);
        Show("Speed", Pm.SpeedText.text);
        Show("Fine", Pm.SpeedFineText.text.Replace("\n", ", ") + ", gold " + Pm.Gold);
        car.speed = 40;
        Engine.Frame(0.1f);

        GameObject cargo = Pm.playerIns.GetComponentInChildren<CargoDamage>().gameObject;
        Pm.playerIns.SendMessage("OnCollisionEnter", new Collision(cargo, 3));
        Show("Goods", Pm.GoodsDamageSlider.value + " / " + Pm.GoodsDamageSlider.maxValue);

        Engine.Run(30, 0.5f);
        Show("Timer", TImerScript.instance.timerText.text);
        Enter(GameObject.FindObjectOfType<DropPoinTrigger>().gameObject);
        Engine.Run(5, 0.1f);
        NewDropPoint drop = NewDropPoint.instance;
        Show("Time taken", drop._timetakentextminutes.text);
        foreach (Text counter in new[] { drop._toytymBonus._thistext, drop._dstb._thistext, drop._experInts._thistext, drop._jbInst._thistext, drop._gdch._thistext, drop._traffcVic._thistext, drop._totalrvnInst._thistext })
        {
            Show(counter.gameObject.name, counter.text);
        }
        Show("XP", drop._exPointsTextRty.text + ", " + drop._levelText.text);
        Show("Next mission unlocked", PlayerPrefs.HasKey(Scenes.Keys[0, 2].ToString()));
        Show("Saved gold", PlayerPrefs.GetInt("MyMoney"));

        Pm.MissionContinue();
        Engine.Run(1, 0.1f);
        Show("Driving again", Pm.PlayPanel.activeSelf + ", mission point back " + Scenes.MissionPoints[0].activeSelf);
    }
}
