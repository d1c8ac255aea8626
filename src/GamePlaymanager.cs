/*
 * Central in-level controller. It holds references to characters, players, vehicles and markers
 * for other scripts to use, and it decides when a level ends. checkEnemyTotalDeath counts one
 * death in LevelsManager and starts the completion coroutine once the count reaches the limit;
 * levelFail shows the fail panel instead. Both paths cancel the Timer's invokes and finish in
 * levelEndDelay, which nearly freezes time and requests an ad.
 */
using UnityEngine;
using System.Collections;
public class GamePlaymanager : MonoBehaviour
{

    public static GamePlaymanager _instance;
    public GameObject character,DeadEnemy;
    public GameObject camera, minimapTarget, target;
    public GameObject victimGirl, victimMan, boatDriver, boatpickpoint, boatfvp, boatsvp;
    public GameObject firemanSimpleControl, firemanmodified,feCarrying, feAction;
    public GameObject bcpos, hbpos, beachwall, jstick,arrowtext;
    public BoxCollider waterCollider;
    public GameObject[] players;
    public Animator meleeAnim;
    public float atkTime;
    public bool isfirefighting = false;
	// Use this for initialization
	void Start () {
        _instance = this;
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
   
    public void levelFail() {
        // The fail panel doubles as a guard, so calls after the first do nothing.
        if (!GamePlayUI._instance.failPanel.activeSelf)
        {
            Debug.Log("fail");
            if (SoundManager.instance != null)
            {
                SoundManager.instance.playLevelFail();
            }
            GamePlayUI._instance.failPanel.SetActive(true);
            GamePlayUI._instance.timer.GetComponent<Timer>().CancelInvoke();
            // Waits three seconds of scaled time before levelEndDelay slows the game to almost
            // nothing.
            Invoke("levelEndDelay",3f);
        }
    }

    IEnumerator levelComplete() {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playLevelSuccess();
        }
        if (_instance.players[3] != null) { 
            _instance.players[3].GetComponent<AudioSource>().enabled = false;
        }
        yield return new WaitForSeconds(2.5f);
        // Shows the rate prompt after even-numbered levels, judged by the number before it is
        // incremented below. Clearing level 4 shows it; clearing level 5 does not.
        if ((PlayerPrefs.GetInt("levelno") % 2) == 0)
        {
            GamePlayUI._instance.rateUsPanel.SetActive(true);
        }
        if (!GamePlayUI._instance.successPanel.activeSelf)
        {
            Debug.Log("complete");
            GamePlayUI._instance.successPanel.SetActive(true);
            // Adds 550 to the saved cash; a first completion with nothing saved stores 520 + 550 =
            // 1070.
            PlayerPrefs.SetFloat(Constant._Cash, PlayerPrefs.GetFloat(Constant._Cash, 520) + 550f);
            int number = PlayerPrefs.GetInt("levelno");
            number++;
            PlayerPrefs.SetInt("levelno", number);
            int total = PlayerPrefs.GetInt("totallevels");
            // The unlocked count only goes up when the new level number exceeds it, so replaying
            // an earlier level never lowers it.
            if (total < number)
            {
                total = number;
                PlayerPrefs.SetInt("totallevels", total);
            }
            GamePlayUI._instance.timer.GetComponent<Timer>().CancelInvoke();
          Invoke("levelEndDelay",0); 
            
        }
    }
     void levelEndDelay()
    {
        Time.timeScale = 0.000001f;
        if (GamePlayUI._instance.failPanel.activeSelf)
        {
            AdsNetwork.ShowNonIncentiveAd("unity");


        }
        else
        {
            AdsNetwork.ShowNonIncentiveAd("unity");
        }
    }

   
    public void checkEnemyTotalDeath() {

        LevelsManager._instance.enemyDeathCounter++;

        // The test is equality, so completion starts once, on the death that makes the counter
        // equal the limit.
        if (LevelsManager._instance.enemyLimit == LevelsManager._instance.enemyDeathCounter) {

            StartCoroutine("levelComplete");
        
        }
    }

}
