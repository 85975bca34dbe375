/*
 * Provides a shared base for the scene tests. Each constructor points PlayerPrefs at a temporary
 * file for this process, empties it, clears the recorded Social calls and registers the scenes.
 * The helpers load scenes, enter triggers and step the Engine so that each game flow finishes
 * before a test asserts.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with empty PlayerPrefs in a temporary file and the example's scenes.
/// </summary>
public abstract class SceneTest
{
    /// <summary>
    /// The process id keeps separate test processes from sharing one prefs file.
    /// </summary>
    static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "truckgame-tests-" + System.Environment.ProcessId + ".prefs");

    protected SceneTest()
    {
        // The path is set before DeleteAll so that the clear empties the temporary file.
        PlayerPrefs.FilePath = prefsFile;
        PlayerPrefs.DeleteAll();
        Social.calls.Clear();
        Scenes.Register();
    }

    protected static PlayManager Pm
    {
        get { return PlayManager.instance; }
    }

    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        // Ten frames of 0.1 seconds give the loaded scene's objects time to start before the test
        // reads them.
        Engine.Run(1, 0.1f);
    }

    protected static Button Row(int row)
    {
        // Row 0 is the prompt's fifth child, and row 1 is the sixth.
        return NewUIManager.instance._lvlSelectPropmt.transform.GetChild(4 + row).GetComponent<Button>();
    }

    protected static Missions Job(int city, int mission)
    {
        return NewGameManager.instance._gmMissionsLevels[city]._missions[mission];
    }

    /// <summary>
    /// Drives into the city's mission point, opens the job list, picks the row and accepts.
    /// </summary>
    protected static void AcceptJob(int city, int row)
    {
        // Running a second after entering the trigger lets the mission point react before the job
        // list opens.
        Program.Enter(Scenes.MissionPoints[city]);
        Engine.Run(1, 0.1f);
        NewUIManager.instance.LevelSelectScreenPrompt();
        Row(row).Click();
        NewAcceptButtonScript.instance.ThisButton.Click();
    }

    protected static void PickUpTrailer(int city)
    {
        Program.Enter(Pm.PlayerTrailer[city].GetComponentInChildren<SelectTrailerTriggerScript>().gameObject);
        Engine.Run(1, 0.1f);
    }

    protected static void Deliver()
    {
        // Only one drop trigger is expected in the scene, and five seconds of frames let the
        // delivery finish.
        Program.Enter(Object.FindObjectOfType<DropPoinTrigger>().gameObject);
        Engine.Run(5, 0.1f);
    }

    protected static void Hit(GameObject target, GameObject other, int contacts)
    {
        // SendMessage reaches every component on the target that has an OnCollisionEnter method,
        // as a real collision would.
        target.SendMessage("OnCollisionEnter", new Collision(other, contacts));
    }

    protected static int Active(GameObject[] objects)
    {
        return System.Array.FindAll(objects, go => go.activeSelf).Length;
    }
}
