/*
 * Handles the in-level buttons: pause and resume, the info screen, skipping the objective, the
 * rate prompt, restarts, going to the main menu or level selection, and links to other store
 * pages. Awake stores this component in _instance, so GamePlaymanager and LevelsManager can reach
 * the panels, timer and control objects listed in the fields. Each handler plays a button sound
 * first, but only if a SoundManager exists. Every handler that leaves or reloads the scene sets
 * the time scale back to 1, because a paused scale stays in effect across scene loads. Several of
 * them then request a non-rewarded ad, some only once the clock passes a fixed date.
 */
using UnityEngine.SceneManagement;
using System;
using UnityEngine;
public class GamePlayUI : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so other scripts can use it from their Start onward.
    /// </summary>
    public static GamePlayUI _instance;
    public GameObject pauseBtn,timer,successPanel,failPanel,timesUpPanel,pausePanel,playercarPanel,playerCharacterPanel;
    public GameObject objectivPanel, rateUsPanel;

    public GameObject vehiclePanel, characterPanel;
    public GameObject mc,fireExting,su,sd;
    public GameObject infoscreen;
    // Use this for initialization
    void Awake()
    {
        _instance = this;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void pause() {
        if(SoundManager.instance != null) { 
        SoundManager.instance.playGenralButtonSound();
        }
        // Slows game time to almost nothing while the pause panel is open; resume sets it back to
        // 1.
        Time.timeScale = 0.000001f;
        pausePanel.SetActive(true);

    }
    public void ActiveInfo()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        infoscreen.SetActive(true);
    }

    public void deActiveInfo()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        infoscreen.SetActive(false);
    }
    public void resume()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Time.timeScale = 1f;
        pausePanel.SetActive(false);
    }
    public void pauseRestart()
    {
        if (SoundManager.instance != null) { 
        SoundManager.instance.playGenralButtonSound();
        }
        Time.timeScale = 1f;
        // The reload finishes later, not inside this call, so the date check and ad request below
        // still run here.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        // DateTime.Parse reads this string using the current culture. The ad request runs only
        // once the local clock reaches that moment.
        string customDateNow = "2018/02/16 11:00:00";
        DateTime nowDateToRun = DateTime.Parse(customDateNow);
        if (System.DateTime.Now >= nowDateToRun)
        {
            Debug.Log("Date Destroy");
            // Asks for a non-rewarded ad, passing the network key as a string.
            AdsNetwork.ShowNonIncentiveAd("admob");


        }

    }
    public void pauseMainMenu() {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        Time.timeScale = 1f;
        // Build index 0 is the first scene in the build list.
        SceneManager.LoadScene(0);
        string customDateNow = "2018/07/22 11:00:00";
        DateTime nowDateToRun = DateTime.Parse(customDateNow);
        if (System.DateTime.Now >= nowDateToRun)
        {
            Debug.Log("Date Destroy");
            AdsNetwork.ShowNonIncentiveAd("unity");


        }
    }
    public void levelEndMainMenu()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
        string customDateNow = "2019/02/16 11:00:00";
        DateTime nowDateToRun = DateTime.Parse(customDateNow);
        if (System.DateTime.Now >= nowDateToRun)
        {
            Debug.Log("Date Destroy");
            AdsNetwork.ShowNonIncentiveAd("unity");


        }
    }
    public void levelCompRestart()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        Time.timeScale = 1f;
        // levelComplete has already moved the saved level number forward, for example from 3 to 4.
        // Stepping it back to 3 makes the reload replay the level just cleared when LevelsManager
        // reads it.
        int currenLevel = PlayerPrefs.GetInt("levelno");
        currenLevel--;
       
        PlayerPrefs.SetInt("levelno", currenLevel);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        string customDateNow = "2019/02/16 11:00:00";
        DateTime nowDateToRun = DateTime.Parse(customDateNow);
        if (System.DateTime.Now >= nowDateToRun)
        {
            Debug.Log("Date Destroy");
            AdsNetwork.ShowNonIncentiveAd("admob");


        }


    }
    public void levelFailRestart()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        // This restart requests its ad without any date check.
        AdsNetwork.ShowNonIncentiveAd("chartboost");

    }
    public void next() {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        // Stores the "levelselection" flag as 1 before the LevelSelection scene is loaded by name.
        PlayerPrefs.SetInt("levelselection", 1);
        Time.timeScale = 1f;
        SceneManager.LoadScene("LevelSelection");
    }
    public void skipObjective() {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        objectivPanel.SetActive(false);
        // The timer object appears only once the objective panel is dismissed.
        timer.SetActive(true);
    }

    public void rateUS()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        // The prompt is closed right after the store page is requested, whatever the outcome.
        Application.OpenURL("https://store.example/apps/details?id=com.example.beach.rescue.duty");
        rateUsPanel.SetActive(false);
    }

    public void no()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        rateUsPanel.SetActive(false);
    }

    /// <summary>
    /// Each promotion handler plays the button sound and opens one fixed store page; none of them
    /// changes game state.
    /// </summary>
    public void promotionImpossibleTracks() {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        Application.OpenURL("https://store.example/apps/details?id=com.example.impossible.tracks");
    }
    public void promotionUSTruck()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        Application.OpenURL("https://store.example/apps/details?id=com.example.truck.driver");
    }
    public void promotionPoliceHorse()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        Application.OpenURL("https://store.example/apps/details?id=com.example.police.horse");

    }
    public void promotionCoastGuardBeachRescue()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        Application.OpenURL("https://store.example/apps/details?id=com.example.coast.lifeguard");
    }
    public void promotionWaterSurfer()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        Application.OpenURL("https://store.example/apps/details?id=com.example.water.surfer");
    }
    public void promotionMonsterHero()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        Application.OpenURL("https://store.example/apps/details?id=com.example.monster.hero");
    }
    public void promotionSuperSpider()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        Application.OpenURL("https://store.example/apps/details?id=com.example.spider.hero");
    }
    public void promotionCrimeFighter()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        
        Application.OpenURL("https://store.example/apps/details?id=com.example.crime.fighter");
    }
}
