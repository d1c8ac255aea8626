/*
 * A level-select handler that works through the child indexes of its own transform rather than
 * assigned fields. On enable it subscribes to the rewarded-ad event and sets "levelno" to the
 * highest unlocked level. It then hides the lock child of each unlocked entry under child 0 and
 * shows the highlight child of the selected entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    void OnEnable()
    {
        AdsNetwork.IncentiveAdReward += LevelUnlockReward;
        transform.GetChild(2).GetComponent<Button>().interactable = true;
        int level_number = PlayerPrefs.GetInt("totallevels", 1);
        Debug.Log(level_number);
        PlayerPrefs.SetInt("levelno", level_number);
        for (int i = 0; i < PlayerPrefs.GetInt("totallevels", 1); i++)
        {

            this.transform.GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(false);
        }

        // Selects the entry at index levelno - 1, which here is the highest unlocked level.
        this.transform.GetChild(0).GetChild(PlayerPrefs.GetInt("levelno",1)-1).GetChild(1).gameObject.SetActive(true);

    }

    void OnDisable()
    {
        AdsNetwork.IncentiveAdReward -= LevelUnlockReward;
    }

    public void UnlockLevel()
    {
        AdsNetwork.ShowIncentiveAd("unity");
    }
    /// <summary>
    /// Grants one unlock, capped at 10. A missing value counts as 1, as everywhere else.
    /// </summary>
    void LevelUnlockReward()
    {
        if (PlayerPrefs.GetInt("totallevels", 1) < 10)
        {
            PlayerPrefs.SetInt("totallevels", PlayerPrefs.GetInt("totallevels", 1) + 1);
        }
    }
}
