/*
 * Sets up the gameplay scene for the saved level number. Start reads "levelno" and, for levels 1
 * to 10, activates that level's root object, turns on the needed player character, moves it to the
 * matching spawn point and points the compass at a target in the level. Awake publishes _instance
 * before any Start runs, so GamePlaymanager can update enemyDeathCounter. Start needs the
 * GamePlaymanager, GamePlayUI and LookingTarget singletons to be set already. Any other number,
 * including 0 when nothing is saved, matches no case and leaves everything inactive.
 */
using UnityEngine;


public class LevelsManager : MonoBehaviour {



    public static LevelsManager _instance;
    public GameObject[] levels, characterSpawnPoint;
    /// <summary>
    /// enemyDeathCounter only goes up and is incremented before it is compared with enemyLimit, so
    /// a limit of 0 never matches.
    /// </summary>
    public int enemyLimit,companionLimit,enemyDeathCounter, companionDeathCounter;
    bl_MiniMapItem[] mmi;
    GameObject compassTarget;
    // Use this for initialization
    void Awake()
    {
        _instance = this;
    }
    void Start () {
        loadLevel();
    }

    void disableArrow() {
        GamePlaymanager._instance.arrowtext.SetActive(false);
    }
    void loadLevel() {
       
        // GetInt with no default gives 0 for a missing key, which matches no case.
        switch (PlayerPrefs.GetInt("levelno"))
        {
            // Level 1 shows the arrow hint for five seconds, with disableArrow run through Invoke.
            // It uses players[0], sets a one-minute timer and takes both position and rotation
            // from spawn point 0.
            case 1:
                levels[0].SetActive(true);
                    GamePlaymanager._instance.arrowtext.SetActive(true);
                    Invoke("disableArrow", 5f);
                    GamePlaymanager._instance.players[0].SetActive(true);
                // The compass target is a fixed grandchild, child 2 of the level root's first
                // child, so the order of the level's hierarchy matters.
                compassTarget = levels[0].transform.GetChild(0).transform.GetChild(2).gameObject;
                LookingTarget._instance.target = compassTarget;

                // Only levels 1 to 3 set the timer minutes; the other cases keep whatever value
                // the Timer already holds.
                GamePlayUI._instance.timer.GetComponent<Timer>().minutes = 1;
                GamePlaymanager._instance.players[0].transform.position = characterSpawnPoint[0].transform.position;
                GamePlaymanager._instance.players[0].transform.rotation = characterSpawnPoint[0].transform.rotation;
                break;
            // Level 2 turns on players[2] alongside players[0] and sets a three-minute timer.
            case 2:
                GamePlaymanager._instance.players[0].SetActive(true);
                GamePlaymanager._instance.players[2].SetActive(true);
                compassTarget = levels[1].transform.GetChild(0).transform.GetChild(0).gameObject;
                LookingTarget._instance.target = compassTarget;
                GamePlayUI._instance.timer.GetComponent<Timer>().minutes = 3;
                GamePlaymanager._instance.players[0].transform.position = characterSpawnPoint[1].transform.position;
                GamePlaymanager._instance.players[0].transform.rotation = characterSpawnPoint[1].transform.rotation;
                levels[1].SetActive(true);
                break;
            // Levels 3, 5, 6, 8 and 9 use players[1], show the fire-extinguisher control and hide
            // su and sd.
            case 3:
                // From this case on, only the position is copied from the spawn point; rotation is
                // copied only in levels 1 and 2.
                GamePlaymanager._instance.players[1].transform.position = characterSpawnPoint[2].transform.position;
                GamePlaymanager._instance.players[1].SetActive(true);
                GamePlayUI._instance.fireExting.SetActive(true);
                GamePlayUI._instance.su.SetActive(false);
                GamePlayUI._instance.sd.SetActive(false);
                compassTarget = levels[2].transform.GetChild(0).transform.GetChild(1).gameObject;
                LookingTarget._instance.target = compassTarget;
                GamePlayUI._instance.timer.GetComponent<Timer>().minutes = 2;
                levels[2].SetActive(true);
                break;
            // Level 4 turns on the same characters as level 2 but keeps the Timer's existing
            // minutes.
            case 4:
                GamePlaymanager._instance.players[0].transform.position = characterSpawnPoint[3].transform.position;
                GamePlaymanager._instance.players[0].SetActive(true);
                GamePlaymanager._instance.players[2].SetActive(true);
                compassTarget = levels[3].transform.GetChild(0).transform.GetChild(0).gameObject;
                LookingTarget._instance.target = compassTarget;
                levels[3].SetActive(true);
                break;
            case 5:
                levels[4].SetActive(true);
                GamePlaymanager._instance.players[1].transform.position = characterSpawnPoint[4].transform.position;
                GamePlaymanager._instance.players[1].SetActive(true);
                GamePlayUI._instance.fireExting.SetActive(true);
                GamePlayUI._instance.su.SetActive(false);
                GamePlayUI._instance.sd.SetActive(false);
                // FindGameObjectWithTag searches only active objects and returns null when none
                // matches. levels[4] is activated above, so a tagged object inside it can be
                // found.
                compassTarget = GameObject.FindGameObjectWithTag("fire");
                    LookingTarget._instance.target= compassTarget;
                    break;
            case 6:
                GamePlaymanager._instance.players[1].transform.position = characterSpawnPoint[5].transform.position;
                levels[5].SetActive(true);
                    GamePlaymanager._instance.players[1].SetActive(true);
                    GamePlayUI._instance.fireExting.SetActive(true);
                    GamePlayUI._instance.su.SetActive(false);
                    GamePlayUI._instance.sd.SetActive(false);
                    compassTarget = GameObject.FindGameObjectWithTag("fire");
                LookingTarget._instance.target= compassTarget;
                break;
            case 7:
                levels[6].SetActive(true);
                GamePlaymanager._instance.players[0].transform.position = characterSpawnPoint[6].transform.position;
                GamePlaymanager._instance.players[0].SetActive(true);
                // Level 7 points the compass straight at the first active object tagged "victim"
                // and does not store it in compassTarget.
                LookingTarget._instance.target = GameObject.FindGameObjectWithTag("victim");
                    break;
            case 8:
                levels[7].SetActive(true);
                GamePlaymanager._instance.players[1].SetActive(true);
                GamePlayUI._instance.fireExting.SetActive(true);
                GamePlayUI._instance.su.SetActive(false);
                GamePlayUI._instance.sd.SetActive(false);
                compassTarget = GameObject.FindGameObjectWithTag("fire");

                LookingTarget._instance.target= compassTarget;
                
                // Level 8 places the character after setting the compass, which gives the same
                // result as doing it first.
                GamePlaymanager._instance.players[1].transform.position = characterSpawnPoint[7].transform.position;
                break;
            case 9:
                levels[8].SetActive(true);
                GamePlaymanager._instance.players[1].transform.position = characterSpawnPoint[8].transform.position;
                GamePlaymanager._instance.players[1].SetActive(true);
                GamePlayUI._instance.fireExting.SetActive(true);
                GamePlayUI._instance.su.SetActive(false);
                GamePlayUI._instance.sd.SetActive(false);
                compassTarget = GameObject.FindGameObjectWithTag("fire");
                LookingTarget._instance.target= compassTarget;
                
                
                
                break;
            case 10:
                levels[9].SetActive(true);
                GamePlaymanager._instance.players[0].SetActive(true);
                GamePlaymanager._instance.players[2].SetActive(true);
                // Level 10 targets an object tagged "pickpoint" and, like level 2, turns on
                // players[2] as well.
                compassTarget = GameObject.FindGameObjectWithTag("pickpoint");
                LookingTarget._instance.target= compassTarget;
                GamePlaymanager._instance.players[0].transform.position = characterSpawnPoint[9].transform.position;
                break;
        }
    }

    



}
