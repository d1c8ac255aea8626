/*
 * Offers a cross-promotion. OnPlay opens a store page and moves to level selection 0.3 seconds
 * later, while OnLater moves there at once; both paths play a button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class GamePromotion : MonoBehaviour {

    public void OnPlay()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.robot.wrestling");
        Invoke("OnNextLevel", 0.3f);
        AudioManager._Instance.buttonSound();
    }

    public void OnLater()
    {
        OnNextLevel();
    }

    void OnNextLevel()
    {
        Application.LoadLevel("LevelSelection");
        AudioManager._Instance.buttonSound();
    }

}
