/*
 * Runs the menu screens of the Home, garage and PlayOne scenes by playing groups of DOTween
 * animations forward or backward and switching PlayManager panels on and off. A screen change
 * plays the outgoing group backwards and the incoming group forward, and stores a number for the
 * new screen in screenNum. The store, settings, home and exit paths call DoReset first, while the
 * map, job and complete paths do not. Escape opens settings in PlayOne and the exit panel
 * elsewhere. Opening settings in PlayOne pauses through Time.timeScale, and SettingsToGarage sets
 * it back to 1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIAnimation : MonoBehaviour
{
    public static UIAnimation instance;

    public DOTweenAnimation FadePanel;
    public DOTweenAnimation FadePanelReverce;

    public DOTweenAnimation[] Store;
    public DOTweenAnimation[] HomePage;

    public DOTweenAnimation InfoPanel;

    public DOTweenAnimation[] SettingsPage;
    public DOTweenAnimation FadeSettingPanel;

    public DOTweenAnimation[] CityMap;
    public DOTweenAnimation[] JobPage;

    public DOTweenAnimation[] JobCompletePage;

    public DOTweenAnimation[] ExitMenu;

    // Custom
    public int screenNum;
    private bool ExitActive;
    /// <summary>
    /// Both are looked up by type in Start. The Home start, the exit paths and CompleteJob call
    /// them with no null check, so each must exist in any scene that reaches those calls.
    /// </summary>
    private adMobManager GoogleAdCall;
    private ChartBoostOnE ChartBoostCall;

   
    /// <summary>
    /// Setting the static instance in Awake lets other scripts reach it from their Start. A second
    /// UIAnimation would replace the first.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        GoogleAdCall = GameObject.FindObjectOfType<adMobManager>();
        ChartBoostCall = GameObject.FindObjectOfType<ChartBoostOnE>();

        // The opening fade plays forward in every scene. Each of the three scene checks below
        // shows the home group, and only Home also asks for the level-completion ad.
        FadePanel.DOPlayForward();

        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            HomeToPage();
        }

        if (SceneManager.GetActiveScene().name == "garage")
        {
            HomeToPage();
        }

        if (SceneManager.GetActiveScene().name == "Home")
        {
            HomeToPage();

            GoogleAdCall.ShowInterAdLevelCompletion();
        }
    }

    // Update is called once per frame
    void LateUpdate()
    {

        // GetKeyDown, so this body runs once per press, not on every frame the key is held.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // In PlayOne, Escape opens settings only when the settings panel is not already shown.
            // In other scenes it opens the exit panel, and asks for the exit ad only when that
            // panel is not yet shown.
            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                if (!PlayManager.instance.SettingPanel.activeInHierarchy)
                {
                    DoReset();
                    GarageToSettings();
                }
            }
            else
            {
                DoReset();
                if (!PlayManager.instance.ExitPanel.activeInHierarchy)
                {

                    GoogleAdCall.ShowInterAdExit();

                    PlayManager.instance.ExitPanel.SetActive(true);
                }
            }

            // These steps run on every Escape press whatever the branch above did, so the fade and
            // exit menu tweens also play in PlayOne.
            FadeSettingPanel.gameObject.SetActive(true);
            FadeSettingPanel.DOPlayForward();
            foreach (DOTweenAnimation dos in ExitMenu)
            {
                if (!dos.gameObject.activeInHierarchy)
                {
                    dos.gameObject.SetActive(true);
                }
                dos.DOPlayForward();
            }

            // hasOnComplete is read right after DOPlayForward starts, so this does not wait for
            // the fade to end. When the flag is set in PlayOne, the game pauses at once.
            if (FadeSettingPanel.hasOnComplete)
            {
                if (SceneManager.GetActiveScene().name == "PlayOne")
                {
                    Time.timeScale = 0;
                    Debug.Log("unknown read");
                }
            }
        }
    }

    /// <summary>
    /// Repeats the Escape steps without the PlayOne settings branch. Both branches reset, open the
    /// exit panel with the exit ad once, then play the fade and exit menu tweens.
    /// </summary>
    public void ExitOnButton()
    {
        if (SceneManager.GetActiveScene().name == "Home")
        {
            DoReset();
            if (!PlayManager.instance.ExitPanel.activeInHierarchy)
            {


                GoogleAdCall.ShowInterAdExit();

                PlayManager.instance.ExitPanel.SetActive(true);
            }
        }
        else
        {
            DoReset();
            if (!PlayManager.instance.ExitPanel.activeInHierarchy)
            {
                GoogleAdCall.ShowInterAdExit();
                PlayManager.instance.ExitPanel.SetActive(true);
            }
        }

        FadeSettingPanel.gameObject.SetActive(true);
        FadeSettingPanel.DOPlayForward();
        foreach (DOTweenAnimation dos in ExitMenu)
        {
            if (!dos.gameObject.activeInHierarchy)
            {
                dos.gameObject.SetActive(true);
            }
            dos.DOPlayForward();
        }

        if (FadeSettingPanel.hasOnComplete)
        {
            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                Time.timeScale = 0;
                Debug.Log("unknown read");
            }
        }
    }


    /// <summary>
    /// Calls PanelSettings with 25 and restarts every tween in the page groups, leaving ExitMenu
    /// and the single panels alone. Callers then reverse or play the groups they need from that
    /// known state.
    /// </summary>
    public void DoReset()
    {
        PlayManager.instance.PanelSettings(25);

        foreach (DOTweenAnimation dos in HomePage)
        {
            dos.DORestart();
        }

        foreach (DOTweenAnimation dos in Store)
        {
            dos.DORestart();
        }

        foreach (DOTweenAnimation dos in SettingsPage)
        {
            dos.DORestart();
        }

        foreach (DOTweenAnimation dos in CityMap)
        {
            dos.DORestart();
        }

        foreach (DOTweenAnimation dos in JobPage)
        {
            dos.DORestart();
        }

        foreach (DOTweenAnimation dos in JobCompletePage)
        {
            dos.DORestart();
        }

    }

    // Move Camera
    public void GarageToStore()
    {
        DoReset();
        //Show Camera
        PlayManager.instance.PanelSettings(25);

        //Hide Panel
        foreach (DOTweenAnimation dos in HomePage)
        {
            // The home tweens reverse only in garage and Home. In PlayOne they keep the state
            // DoReset gave them.
            if (SceneManager.GetActiveScene().name == "garage")
            {
                dos.DOPlayBackwards();
            }

            if (SceneManager.GetActiveScene().name == "Home")
            {
                dos.DOPlayBackwards();
            }
        }

        // Fade
        FadeSettingPanel.gameObject.SetActive(true);
        FadeSettingPanel.DOPlayForward();
        if (!PlayManager.instance.StorePanel.activeInHierarchy)
        {
            PlayManager.instance.StorePanel.SetActive(true);
        }
        // Store objects are activated in any scene, but their tweens play forward only in garage
        // and Home. screenNum 1 marks the store as current.
        foreach (DOTweenAnimation dos in Store)
        {
            if (!dos.gameObject.activeInHierarchy)
            {
                dos.gameObject.SetActive(true);
            }

            if (SceneManager.GetActiveScene().name == "garage")
            {
                dos.DOPlayForward();
            }

            if (SceneManager.GetActiveScene().name == "Home")
            {
                dos.DOPlayForward();
            }
        }
        screenNum = 1;
    }

    public void StoreToGarage()
    {
        // Plays the Store tweens backwards after the reset; the store hides, the fade plays
        // backwards, and the home page comes back.
        DoReset();
        //Show Garage
        PlayManager.instance.PanelSettings(25);
        foreach (DOTweenAnimation dos in Store)
        {

            if (SceneManager.GetActiveScene().name == "garage")
            {
                dos.DOPlayBackwards();
            }

            if (SceneManager.GetActiveScene().name == "Home")
            {
                dos.DOPlayBackwards();
            }

            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                dos.DOPlayBackwards();
            }
        }
        // Fade Back
        FadeSettingPanel.DOPlayBackwards();
        // The fade object is hidden at once only if its hasOnComplete flag is set. Otherwise it
        // stays active while the fade runs backwards.
        if (FadeSettingPanel.hasOnComplete)
        {
            FadeSettingPanel.gameObject.SetActive(false);
        }

        // Return back
        if (SceneManager.GetActiveScene().name == "garage")
        {
            // Each scene returns to its own panel index: 0 for garage, 16 for Home and 1 for
            // PlayOne. Any other scene keeps the 25 set by DoReset.
            PlayManager.instance.PanelSettings(0);
        }
        else if (SceneManager.GetActiveScene().name == "Home")
        {
            PlayManager.instance.PanelSettings(16);
        }
        else if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            PlayManager.instance.PanelSettings(1);
        }
        foreach (DOTweenAnimation dos in HomePage)
        {
            if (!dos.gameObject.activeInHierarchy)
            {
                dos.gameObject.SetActive(true);
            }
            dos.DOPlayForward();
        }
        screenNum = 0;
    }

    /// <summary>
    /// Restarts each home tween and plays it forward in the three known scenes; elsewhere only the
    /// restart runs. It does not call DoReset, so other groups keep their state.
    /// </summary>
    public void HomeToPage()
    {
        screenNum = 0;
        foreach (DOTweenAnimation dos in HomePage)
        {
            dos.DORestart();
            if (SceneManager.GetActiveScene().name == "garage")
            {
                dos.DOPlayForward();
            }
            if (SceneManager.GetActiveScene().name == "Home")
            {
                dos.DOPlayForward();
            }

            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                dos.DOPlayForward();
            }
        }
    }
    /// <summary>
    /// Activates any hidden home objects before reversing them, so the reverse tween has an object
    /// to run on. The opening fade then plays backwards, and is hidden at once when its
    /// hasOnComplete flag is set.
    /// </summary>
    public void PageToHome()
    {
        DoReset();
        foreach (DOTweenAnimation dos in HomePage)
        {
            if (!dos.gameObject.activeInHierarchy)
            {
                dos.gameObject.SetActive(true);
            }
            dos.DOPlayBackwards();
        }

        FadePanel.gameObject.SetActive(true);
        FadePanel.DOPlayBackwards();
        if (FadePanel.hasOnComplete)
        {
            FadePanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the info panel if it is hidden, then plays its tween.
    /// </summary>
    public void InfoActive()
    {
        if (PlayManager.instance.InfoPanel.activeInHierarchy)
        {
            PlayManager.instance.InfoPanel.SetActive(true);
        }
        else
        {
            PlayManager.instance.InfoPanel.SetActive(true);
        }

        InfoPanel.DOPlayForward();
        if (InfoPanel.hasOnComplete)
        {
            if (PlayManager.instance.InfoPanel.activeInHierarchy)
            {
                PlayManager.instance.InfoPanel.SetActive(true);
            }
            else
            {
                PlayManager.instance.InfoPanel.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Opens settings. In PlayOne it pauses, the pause panel opens and the minimap is hidden.
    /// </summary>
    public void GarageToSettings()
    {
        DoReset();
        // PauseGame is set before any panel work; SettingsToGarage clears it.
        PlayManager.instance.PauseGame = true;
        // Home objects are deactivated before their reverse tween starts.
        foreach (DOTweenAnimation dos in HomePage)
        {
            if (dos.gameObject.activeInHierarchy)
            {
                dos.gameObject.SetActive(false);
            }
            dos.DOPlayBackwards();
        }

        // Fade
        FadeSettingPanel.gameObject.SetActive(true);
        FadeSettingPanel.DOPlayForward();

        if (!PlayManager.instance.SettingPanel.activeInHierarchy)
        {
            PlayManager.instance.SettingPanel.SetActive(true);
            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                PlayManager.instance.PausePanel.SetActive(true);
                // miniMapActive is inverted, so passing true hides the minimap.
                miniMapActive(true);
            }
        }
        foreach (DOTweenAnimation dos in SettingsPage)
        {
            dos.DOPlayForward();
            if (!dos.gameObject.activeInHierarchy)
            {
                dos.gameObject.SetActive(true);
            }
            // When the flag is set, the first such settings tween in PlayOne pauses the game and
            // hides the minimap. The check after the loop then sees timeScale 0 and skips the
            // toggle.
            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                if (dos.hasOnComplete)
                {
                    Debug.Log("Done Pause");

                    Time.timeScale = 0f;
                    PlayManager.instance.MiniMap.SetActive(false);

                }
            }
        }

        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            PlayManager.instance.SettingBack.SetActive(false);
        }
        screenNum = 2;

        // Pauses in PlayOne unless the loop above has already paused; menus keep running.
        if (SceneManager.GetActiveScene().name == "PlayOne" && Time.timeScale != 0f)
        {
            OnCompletePause();
        }
    }
    /// <summary>
    /// Clears PauseGame and sets timeScale to 1 before reversing the tweens. A paused PlayOne
    /// resumes whether the pause came from the settings loop or from OnCompletePause.
    /// </summary>
    public void SettingsToGarage()
    {
        PlayManager.instance.PauseGame = false;
        Time.timeScale = 1f;
        foreach (DOTweenAnimation dos in SettingsPage)
        {
            dos.DOPlayBackwards();
        }

        FadeSettingPanel.DOPlayBackwards();
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            // In PlayOne the fade hides at once and miniMapActive(false) shows the minimap again.
            FadeSettingPanel.gameObject.SetActive(false);
            miniMapActive(false);
        }
        if (FadeSettingPanel.hasOnComplete)
        {
            FadeSettingPanel.gameObject.SetActive(false);
            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                PlayManager.instance.PausePanel.SetActive(false);
            }
        }

        foreach (DOTweenAnimation dos in HomePage)
        {
            if (!dos.gameObject.activeInHierarchy)
            {
                dos.gameObject.SetActive(true);
            }

            dos.DOPlayForward();
        }
        screenNum = 0;
    }

    /// <summary>
    /// Opens the city map panel before its tweens play and sets screenNum to 3. With no DoReset,
    /// the home tweens reverse from wherever they stand.
    /// </summary>
    public void GarageToCityMap()
    {
        PlayManager.instance.CityMapPanel.SetActive(true);
        foreach (DOTweenAnimation dos in HomePage)
        {
            dos.DOPlayBackwards();
        }

        // Fade
        FadePanel.gameObject.SetActive(true);
        FadePanel.DOPlayForward();
        if (FadePanel.hasOnComplete)
        {
            FadePanel.gameObject.SetActive(false);
        }

        foreach (DOTweenAnimation dos in CityMap)
        {
            if (!dos.gameObject.activeInHierarchy)
            {
                dos.gameObject.SetActive(true);
            }
            dos.DOPlayForward();
        }
        screenNum = 3;
    }
    /// <summary>
    /// Works like CityMapToGarage, except that hidden home objects are not reactivated, so a home
    /// tween whose object is inactive stays hidden.
    /// </summary>
    public void MapToGarage()
    {

        foreach (DOTweenAnimation dos in CityMap)
        {
            dos.DOPlayBackwards();
        }

        FadePanel.gameObject.SetActive(true);
        FadePanel.DOPlayForward();
        if (FadePanel.hasOnComplete)
        {
            FadePanel.gameObject.SetActive(false);
            PlayManager.instance.CityMapPanel.SetActive(false);
        }
        foreach (DOTweenAnimation dos in HomePage)
        {
            dos.DOPlayForward();
        }
        screenNum = 0;
    }
    public void CityMapToGarage()
    {

        foreach (DOTweenAnimation dos in CityMap)
        {
            dos.DOPlayBackwards();
        }

        FadePanel.gameObject.SetActive(true);
        FadePanel.DOPlayForward();
        if (FadePanel.hasOnComplete)
        {
            FadePanel.gameObject.SetActive(false);
            PlayManager.instance.CityMapPanel.SetActive(false);
        }

        foreach (DOTweenAnimation dos in HomePage)
        {
            if (!dos.gameObject.activeInHierarchy)
            {
                dos.gameObject.SetActive(true);
            }
            dos.DOPlayForward();
        }
        screenNum = 0;
    }

    public void GameToJobPage()
    {
        foreach (DOTweenAnimation dos in HomePage)
        {
            dos.DOPlayBackwards();
        }
        // The job panel is activated between the two loops, so the job tweens start on an active
        // panel.
        PlayManager.instance.JobPanel.SetActive(true);
        foreach (DOTweenAnimation dos in JobPage)
        {
            dos.DOPlayForward();
        }
        // JobPage must not be empty. If its first tween has an OnComplete callback, the job panel
        // stays shown.
        if (JobPage[0].hasOnComplete)
        {
            PlayManager.instance.JobPanel.SetActive(true);
        }
        screenNum = 4;
    }
    /// <summary>
    /// Hides the job panel at once while its tweens are still reversing. It then shows the play
    /// panel and MinMapObj and returns screenNum to 0.
    /// </summary>
    public void JobPageToGame()
    {
        foreach (DOTweenAnimation dos in JobPage)
        {
            dos.DOPlayBackwards();
        }
        PlayManager.instance.JobPanel.SetActive(false);
        PlayManager.instance.PlayPanel.SetActive(true);
        PlayManager.instance.MinMapObj.SetActive(true);
        foreach (DOTweenAnimation dos in HomePage)
        {
            dos.DOPlayForward();
        }
        screenNum = 0;
    }
    /// <summary>
    /// Calls ChartBoostCall.CheckChartBoost before the complete panel opens. The home group
    /// reverses, and screenNum becomes 5.
    /// </summary>
    public void CompleteJob()
    {
        ChartBoostCall.CheckChartBoost();

        PlayManager.instance.CompletePanel.SetActive(true);
        foreach (DOTweenAnimation dos in JobCompletePage)
        {
            dos.DOPlayForward();
        }
        foreach (DOTweenAnimation dos in HomePage)
        {
            dos.DOPlayBackwards();
        }
        screenNum = 5;
    }

    /// <summary>
    /// Hides the complete panel right away and activates every home object before playing it
    /// forward.
    /// </summary>
    public void CompleteToGame()
    {
        PlayManager.instance.CompletePanel.SetActive(false);
        foreach (DOTweenAnimation dos in JobCompletePage)
        {
            dos.DOPlayBackwards();
        }
        PlayManager.instance.PlayPanel.SetActive(true);
        PlayManager.instance.MinMapObj.SetActive(true);
        foreach (DOTweenAnimation dos in HomePage)
        {
            dos.gameObject.SetActive(true);
            dos.DOPlayForward();
        }
        screenNum = 0;
    }
    /// <summary>
    /// Inverted: true hides PlayManager's MiniMap and false shows it.
    /// </summary>
    public void miniMapActive(bool Active)
    {

        if (Active)
        {
            PlayManager.instance.MiniMap.SetActive(false);
        }
        else
        {
            PlayManager.instance.MiniMap.SetActive(true);
        }
    }
    /// <summary>
    /// Toggles between paused (0) and normal speed (1). Any other timeScale value becomes 0.
    /// </summary>
    public void OnCompletePause()
    {
        if(Time.timeScale == 0f)
        {
            Time.timeScale = 1f;
        }
        else
        {
            Time.timeScale = 0f;
        }
    }
}
