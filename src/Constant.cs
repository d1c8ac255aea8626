/*
 * Holds static state shared by the whole game: PlayerPrefs key strings, flags and counters for the
 * current run, per-entry level tables, store links, and two small helpers for showing objects and
 * loading scenes. Every member is static, so its value lasts for the whole app session and
 * survives scene loads. A flag set in one scene stays set in the next until some code resets it.
 * _Cash, for instance, is the PlayerPrefs key GamePlaymanager uses for the player's money.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Constant : MonoBehaviour
{

    /// <summary>
    /// GamePlaymanager reads this key as a float, with 520 when nothing is stored, and adds 550 to
    /// it each time a level is completed.
    /// </summary>
    public static string _Cash = "Cash";
    public static string _CurrentLevel = "currentLevel";
    public static string _LevelCompleted = "completed";
    public static string _Weapon0 = "Gun0";
    public static string _h1 = "H1";
    public static string _h2 = "H2";
    public static string _h3 = "H3";
    public static string _Weapon1 = "Gun1";
    public static string _Weapon2 = "Gun2";
    public static string _Weapon3 = "Gun3";
    public static string _Weapon4 = "Gun4";
    public static string _Weapon = "Gun";
    public static string _Helliopter = "Helic";
    public static string _GameMusic = "Music";
    public static string _GameSound = "Sound";
    public static string _dName = string.Empty;
    public static int RateUsCount = 0;
    public static bool IsExitShow = false;
    public static int AdShown = 0;
    public static bool isBombDisplay = false;

    public static string _totalCash = "cash";
    public static string _devString = "_GT";
    public static bool _loadLevelSelection = false;
    public static int _bottleTotal = 0;
    public static int _bottleCount = 0;

    public static bool isCarEnter = false;
    public static bool isCarExit = true;

    public static bool gamepause = false;
    public static bool gameover = false;

    public static int weaponIndex = 0;
    public static int helicopterIndex = 0;

    public static bool isObjectiveDisplay = false;
    public static bool isMoveToLevelSelection = false;

    public static bool _isHeli1Unlock = false;
    public static bool _isHeli2Unlock = false;


    public static int TotalEnemy = 0;
    public static int killEnemy = 0;
    public static bool isLevelUp = false;


    public static int TotalBomb = 0;
    public static int DifcuseBomb = 0;
    public static bool isTimeStart = false;



    public static bool isAdDisplayOnRestart = false;
    public static bool isAdDisplayOnMainMenu = false;
    public static int randomIncrement = 0;
    public static int moveToPosition = 0;
    public static int LevelNo = 0;
    public static bool _isCompanionActive = false;
    /// <summary>
    /// Ten fixed slots, all zero until written; sortPos below is a growable list that starts empty.
    /// </summary>
    public static int[] randompos = new int[10];
    public static List<int> sortPos = new List<int>();
    public static bool isLevelFail = false;
    public static bool isLevelComeplete = false;
    public static bool isAmmoOut = false;
    public static bool isLevelSelectionShown = false;
    public static bool isGameComplete = false;
    public static bool isGameOver = false;
    public static bool isTimeUp = false;
    public static bool isAmmoAddPanel = false;

    /// <summary>
    /// Starts at 1, while the other counters in this class start at 0.
    /// </summary>
    public static int CurrentLevelNo = 1;
    public static bool ObjectiveShownComplte = false;

    public static bool isAnimateMountedButton = false;


    public static int _CNumber = 0;


    /// <summary>
    /// Fifteen entries, indexed from 0. Most are 300; index 10 is 240 and indices 12 to 14 are 400.
    /// </summary>
    public static float[] timeArr = { 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 240, 300, 400, 400, 400 };

    /// <summary>
    /// Sixteen counts, indexed from 0. The largest, 6, sits at indices 5 and 9.
    /// </summary>
    public static int[] enemyArr = { 2, 2, 1, 2, 4, 6, 4, 1, 4, 6, 3, 3, 3, 3, 3, 3 };

    /// <summary>
    /// Store links grouped by name prefix, each with a more-apps page and a rate page for each
    /// platform.
    /// </summary>
    public static string GalvodexURLMoreApp_Android = "https://store.example/apps/developer?id=Studio+One";
    public static string GalvodexURLRate_Android = "https://store.example/apps/details?id=com.example.counter.strike&hl=en";
    public static string GalvodexURLMoreApp_IOS = "https://apps.example/us/developer/studio-one/id1000000001";
    public static string GalvodexURLRate_IOS = "https://apps.example/us/app/counter-strike-action-game/id1000000002?mt=8";

    public static string TorterenURLMoreApp_Android = "https://store.example/apps/details?id=Studio+Two";
    public static string TorterenURLRate_Android = "https://store.example/apps/details?id=com.example.commando.fps";
    public static string TorterenURLMoreApp_IOS = string.Empty;
    public static string TorterenURLRate_IOS = string.Empty;

    public static string PrivelinURLMoreApp_Android = "https://store.example/apps/developer?id=Studio+Three";
    public static string PrivelinURlRate_Android = "https://store.example/apps/details?id=&hl=en";
    public static string PrivelinURLMoreApp_IOS = string.Empty;
    public static string PrivelinURlRate_IOS = string.Empty;



    /// <summary>
    /// Logs the object's name and the requested state, then sets the active state to match val. A
    /// null obj throws as soon as its name is read for the log.
    /// </summary>
    public static void ShowHideObject(GameObject obj, bool val)
    {
        Debug.Log("Object: " + obj.name + " Valaue: " + val);
        if (val) obj.SetActive(true);
        else obj.SetActive(false);
    }

    /// <summary>
    /// Loads the named scene, which replaces the current one because no load mode is given. The
    /// name must be in the build's scene list.
    /// </summary>
    public static void LoadSceneName(string str)
    {
        SceneManager.LoadScene(str);
    }

    public static void FadeIn(float t)
    {
    }

    public static void FadeOut(float t)
    {
    }

}
