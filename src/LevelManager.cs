/*
 * Runs a level-select screen. It reads the unlocked count from "totallevels" (1 by default),
 * clears the lock and highlight images of unlocked levels, and preselects the highest unlocked
 * level. Update shows one of two pages of level buttons, chosen by index, and disables the arrow
 * that would go past that page. Picking a level saves its number under "levelno" for the gameplay
 * scene. While the screen is enabled, the IncentiveAdReward event unlocks one more level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

    public GameObject loading;
    public GameObject[] level;
    public GameObject[] lockImg;
    public GameObject[] replaceImage;
    public GameObject _next;
    public GameObject _left;
    public GameObject _right;
    int selectedLevel, unLockCount;
    int levelCount;
    public GameObject[] levelObj;
    int index;
    void Awake()
    {
    }
    // Use this for initialization
    void Start () {
        Time.timeScale = 1f;
        unLockCount = PlayerPrefs.GetInt("totallevels", 1);
        loading.SetActive(false);
        // lockImg and replaceImage must each hold at least unLockCount entries.
        for (int i = 0; i < unLockCount; i++)
        {
            lockImg[i].SetActive(false);
            replaceImage[i].SetActive(false);
        }
        OnClickLevel(unLockCount);
        // Opens on the second page when more than five levels are unlocked; 6 unlocked gives index
        // 1.
        if (unLockCount <= 5)
        {
            index = 0;
        }
        else
        {
            index = 1;
        }
    }

    void OnEnable()
    {
        AdsNetwork.IncentiveAdReward += OnNextLevelUnLock;
    }
    private void OnDisable()
    {
        AdsNetwork.IncentiveAdReward -= OnNextLevelUnLock;
    }

    void OnNextLevelUnLock()
    {
        int val = PlayerPrefs.GetInt("totallevels", 1);
        // Caps unlocks at 10: a stored 9 becomes 10, and a stored 10 is left alone.
        if (val > 0 && val < 10)
        {
            val++;
            PlayerPrefs.SetInt("totallevels", val);
            unLockCount = val;
            for (int i = 0; i < unLockCount; i++)
            {
                lockImg[i].SetActive(false);
                replaceImage[i].SetActive(false);
            }
        }
    }

    public void OnButtonEvent(int ind)
    {
        index = ind;
        AudioManager._Instance.buttonSound();
    }

    void Update()
    {
        if (index == 0)
        {
            levelObj[0].SetActive(true);
            levelObj[1].SetActive(false);
            _left.GetComponent<Button>().interactable = false;
            _right.GetComponent<Button>().interactable = true;
        }
        else if (index == 1)
        {
            levelObj[0].SetActive(false);
            levelObj[1].SetActive(true);
            _left.GetComponent<Button>().interactable = true;
            _right.GetComponent<Button>().interactable = false;
        }
    }

    public void OnClickLevel(int val)
    {
        // Clears every highlight first; the loop runs to level.Length, so replaceImage must be at
        // least that long.
        for (int i = 0; i < level.Length; i++)
        {
            replaceImage[i].SetActive(false);
        }
        if (val <= unLockCount)
        {
            selectedLevel = val;
            AudioManager._Instance.buttonSound1();
            PlayerPrefs.SetInt("levelno", val);
            // Level numbers are 1-based, so level 3 lights replaceImage[2].
            replaceImage[selectedLevel - 1].SetActive(true);
            _next.GetComponent<Button>().interactable = true;
        }
        else
        {
            _next.GetComponent<Button>().interactable = false;
        }
    }

    public void NextButton()
    {
        AudioManager._Instance.buttonSound();
        loading.SetActive(true);
    }
    public void BackButton()
    {
        AudioManager._Instance.buttonSound();
        Application.LoadLevel("MainMenu");
    }
    void loadScene()
    {
        SceneManager.LoadScene("GamePlay");
    }
    public void _OnSingleLevelUnLoack()
    {
        AdsNetwork.ShowIncentiveAd("unity");
    }
}
