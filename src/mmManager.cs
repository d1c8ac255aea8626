/*
 * Main menu controller. Buttons route through _OnButtonPress by their GameObject name to start
 * play, open store links, show the privacy panel, or open and close the exit panel; Escape also
 * opens the exit panel. Opening the exit panel and pressing Play each show a non-rewarded ad.
 */
using UnityEngine;
using UnityEngine.UI;


public class mmManager : MonoBehaviour 
{
    public enum developer
    {
        Galvodex,
        Torteren,
        Privelin,
    }

    public GameObject exitPanel;
    public GameObject mainPanel;
    public GameObject policyPanel;
   
  
    // Use this for initialization
	void Start () 
    {
        // Restores normal time, so the menu runs even if a previous scene left timeScale at 0.
        Time.timeScale = 1;
        policyPanel.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () 
    {
        // Escape is ignored while the exit or privacy panel is already open, so repeated presses
        // neither reopen the panel nor show another ad.
        if (Input.GetKeyDown(KeyCode.Escape) && !exitPanel.activeSelf && !policyPanel.activeSelf)
        {
            exitPanel.SetActive(true);
            mainPanel.SetActive(false);
            AdsNetwork.ShowNonIncentiveAd("unity");
        }
    }

   public void _OnButtonPress(GameObject obj)
    {
        // Matching uses the exact GameObject name; a button with any other name does nothing.
        switch (obj.name)
        {
            case "Play":
                AudioManager._Instance.buttonSound();
                AdsNetwork.ShowNonIncentiveAd("admob");
                Application.LoadLevel("BoatSelection");
                break;

            case "More":
                AudioManager._Instance.buttonSound();
                Application.OpenURL(UserPreferences.moreAppsLink);
                break;
            case "Rate":
                AudioManager._Instance.buttonSound();
                Application.OpenURL(UserPreferences.rateUsLink);
                break;
            case "Yes":
                Application.Quit();
                AudioManager._Instance.buttonSound();
                break;
            case "Exit":
                // Unlike the Escape path, this one does not check the privacy panel.
                if (!exitPanel.activeSelf)
                {
                    exitPanel.SetActive(true);
                    mainPanel.SetActive(false);
                    AdsNetwork.ShowNonIncentiveAd("unity");
                }
                break;
            case "No":
                exitPanel.SetActive(false);
                mainPanel.SetActive(true);
                AudioManager._Instance.buttonSound();
                break;
            case "FreeCoins":
                AudioManager._Instance.buttonSound();
                break;

            case "Accept":
                policyPanel.SetActive(false);
                mainPanel.SetActive(true);
                AudioManager._Instance.buttonSound();
                break;
            case "Privacy":
                policyPanel.SetActive(true);
                mainPanel.SetActive(false);
                AudioManager._Instance.buttonSound();
                break;
        }
    }
	
   
}
