/*
 * Drives the main menu by switching which of its panels is active in response to UI button calls.
 * It stores the chosen level in PlayerPrefs under "levelno", which gameplay code such as
 * ParicleColliderDetection reads, and finally activates the loading object. Most handlers first
 * play the click sound through SoundManager.instance, which is checked for null each time. Start
 * reads two PlayerPrefs keys: a cap on "totallevels" and a one-shot "levelselection" flag that
 * reopens the level list directly. Several handlers open external store pages with
 * Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;



public class MainMenuManager : MonoBehaviour
{
    public GameObject[] items;
    public GameObject[] lockImgs;
    public GameObject[] levelSelectors;


    public GameObject garagePanel;
    public GameObject mainMenuPanel;
    public GameObject levelSelectionPanel;
    public GameObject exitPanel;

    public int vCounter;
    public int totalVehicles;


    public GameObject scrollValue;

    public GameObject loading;



    int temp;

    void Start()
    {
        // Any stored count of 10 or more is rewritten as 10, so 12 becomes 10; counts below 10 are
        // left untouched.
        if (PlayerPrefs.GetInt("totallevels", 0) >= 10)
        {
            PlayerPrefs.SetInt("totallevels", 10);
        }



        // The flag is cleared right after use, so the level list opens directly only on the first
        // menu load after something has set it to 1.
        if (PlayerPrefs.GetInt("levelselection") == 1)
        {

            levelSelectionPanel.SetActive(true);
            mainMenuPanel.SetActive(false);
            PlayerPrefs.SetInt("levelselection", 0);

        }

    }
    void Update()
    {
    }

    /// <summary>
    /// Goes straight from the main menu to level selection, the same panel pair that Start opens
    /// when the levelselection flag is set.
    /// </summary>
    public void play()
    {
        mainMenuPanel.SetActive(false);
        levelSelectionPanel.SetActive(true);
        // SoundManager.instance is assigned in SoundManager.Start, so it is null until that has
        // run or when no SoundManager exists; every sound call here is guarded for that reason.
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

            Debug.Log("Date Destroy");

        
    }



    /// <summary>
    /// Shows the exit confirmation without the click sound, unlike exit.
    /// </summary>
    public void exitGame()
    {
        exitPanel.SetActive(true);

		string endDate = "2019/02/16 11:00:00";
		System.DateTime dt = System.DateTime.Parse(endDate);

		if (System.DateTime.Now >= dt)
		{
			Debug.Log("Date Destroy");
		}
    }
    /// <summary>
    /// Plays the click sound and opens a fixed store page with Application.OpenURL.
    /// </summary>
    public  void moreAps()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://itunes.apple.com/us/developer/sample-studio/id0000000000?mt=8");
    }
    public void restore()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }


    }
    public void removeAds()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }

    public void rateUS()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://itunes.apple.com/us/app/coast-lifeguard-beach-rescue-training-duty/id1409035172?mt=8");
    }

    public void exit()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        exitPanel.SetActive(true);
    }

    /// <summary>
    /// goToItems, backItemSelection and selectItem move between the garage, main menu and level
    /// selection panels, each turning one panel on and the one it leaves off.
    /// </summary>
    public void goToItems()
    {
        garagePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }

    public void backItemSelection()
    {
        mainMenuPanel.SetActive(true);
        garagePanel.SetActive(false);
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }

    public void selectItem()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        garagePanel.SetActive(false);
        levelSelectionPanel.SetActive(true);


    }

    /// <summary>
    /// Hides the lock image for each unlocked level, from index 0 up to "totallevels" minus one, so
    /// lockImgs needs at least that many entries; after Start's cap that is at most 10. The count
    /// is re-read from PlayerPrefs on every loop pass.
    /// </summary>
    void unlockLevels()
    {

        for (int i = 0; i < PlayerPrefs.GetInt("totallevels", 0); i++)
        {
            lockImgs[i].SetActive(false);


        }

    }
    /// <summary>
    /// Child 0 of the level button is its lock image: while it is active, the level counts as
    /// locked and only the continue button is disabled.
    /// </summary>
    public void currentLevelNo(GameObject button)
    {

        if (!button.transform.GetChild(0).gameObject.activeSelf)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.playGenralButtonSound();
            }
            // The button's name decides the level: "7" stores levelno 7. A name outside "1" to
            // "10" leaves the stored levelno as it was, yet the highlight and continue button
            // below still turn on.
            switch (button.name)
            {
                case "1":
                    PlayerPrefs.SetInt("levelno", 1);

                    break;
                case "2":
                    PlayerPrefs.SetInt("levelno", 2);

                    break;
                case "3":
                    PlayerPrefs.SetInt("levelno", 3);

                    break;
                case "4":
                    PlayerPrefs.SetInt("levelno", 4);

                    break;
                case "5":
                    PlayerPrefs.SetInt("levelno", 5);

                    break;
                case "6":
                    PlayerPrefs.SetInt("levelno", 6);

                    break;
                case "7":
                    PlayerPrefs.SetInt("levelno", 7);

                    break;
                case "8":
                    PlayerPrefs.SetInt("levelno", 8);

                    break;

                case "9":
                    PlayerPrefs.SetInt("levelno", 9);
                    break;

                case "10":
                    PlayerPrefs.SetInt("levelno", 10);
                    break;


            }



            // Clearing every selector first keeps only the tapped button's highlight, its child 1,
            // visible.
            for (int i = 0; i < levelSelectors.Length; i++)
            {

                levelSelectors[i].SetActive(false);

            }

            button.transform.GetChild(1).gameObject.SetActive(true);
            // Child 2 of the level selection panel is taken to hold a Button; this lookup depends
            // on the panel's child order, and a missing Button component throws here.
            levelSelectionPanel.transform.GetChild(2).GetComponent<Button>().interactable = true;

        }
        else
        {
            levelSelectionPanel.transform.GetChild(2).GetComponent<Button>().interactable = false;
        }






    }
    /// <summary>
    /// Falls back to level 1 when no level was ever chosen, since GetInt returns 0 for a missing
    /// key; any other value is written back unchanged.
    /// </summary>
    public void Next()
    {

        if (PlayerPrefs.GetInt("levelno") == 0)
        {
            PlayerPrefs.SetInt("levelno", 1);
        }
        else
        {
            PlayerPrefs.SetInt("levelno", PlayerPrefs.GetInt("levelno"));
        }

        levelSelectionPanel.SetActive(false);




        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        // SetActive(true) runs OnEnable on the object's enabled components; Loading, for one,
        // starts its scene load from OnEnable.
        loading.SetActive(true);

		string endDate = "2019/02/16 11:00:00";
		System.DateTime dt = System.DateTime.Parse(endDate);

		if (System.DateTime.Now >= dt)
		{

			Debug.Log("Date Destroy");
		}
    }

    /// <summary>
    /// Returns from level selection to the main menu, undoing play's panel change.
    /// </summary>
    public void backLevelSelection()
    {
        mainMenuPanel.SetActive(true);
        levelSelectionPanel.SetActive(false);
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }

    /// <summary>
    /// Application.Quit has no effect in the editor; on a device it closes the app.
    /// </summary>
    public void yes()
    {

        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.Quit();
    }

    public void no()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }




		string endDate = "2019/02/14 11:00:00";
		System.DateTime dt = System.DateTime.Parse(endDate);

		if (System.DateTime.Now >= dt)
		{

			Debug.Log("Date Destroy");
			exitPanel.SetActive(false);
		}





    }

    /// <summary>
    /// The promotion handlers share one pattern: play the click sound, then open a fixed store
    /// listing through Application.OpenURL.
    /// </summary>
    public void promotionImpossibleTracks()
    {

        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norsaza.impossible.tracks.car.stunts");
    }
    public void promotionUSTruck()
    {

        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norsaza.usa.truck.driver.simulator3d");
    }
    public void promotionPoliceHorse()
    {

        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norsaza.mounted.police.horse.chase.crime.city");
    }
    public void promotionCoastGuardBeachRescue()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norsaza.Coast.Lifeguard.Beach.Rescue");
    }
    public void promotionWaterSurfer()
    {

        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ig.water.surfer.car.race");
    }
    public void promotionStormRacing()
    {

        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norsaza.city.street.stormracing");
    }
    public void promotionMonsterHero()
    {

        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ig.Incredible.Monster.Hero.Future.War");
    }
    public void promotionSuperSpider()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ig.Super.Spider.Strange.Hero");
    }
    public void promotionCrimeFighter()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ig.superhero.crime.battle.city.heroes");
    }
    public void promotionCoastGaurd()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norsaza.Coast.Lifeguard.Beach.Rescue.Duty");
    }



  
	
}
