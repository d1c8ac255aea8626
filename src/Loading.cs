/*
 * Loads the GamePlay scene in the background as soon as this object is enabled, holding back its
 * activation, while a repeating one-second tick fills the bar image in steps of ten percent. On
 * the sixth tick, at 60 percent, the tick calls AdsNetwork.ShowNonIncentiveAd and then releases
 * activation; the tick stops itself at 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{

    private string sceneName = string.Empty;
    private AsyncOperation async;
    private string str = string.Empty;
    private float percent = 0;
    public Image bar;

    void OnEnable()
    {
        this.sceneName = "GamePlay";
       
        StartCoroutine(LoadScene());
    }
    // This method begins the Scene asyncronously and prefentsff it from becoming active until the Operation .allowScenActivation field is set to true.
    IEnumerator LoadScene()
    {
        if (sceneName == string.Empty)
        {
            yield break;
        }

    

        load();


        async = SceneManager.LoadSceneAsync(sceneName);
        // With activation held, the operation stays unfinished, so the yield below waits until
        // ActivateScene or SwitchScene sets this back to true.
        async.allowSceneActivation = false;

        

        yield return async;

    }

    void SwitchScene()
    {
        Debug.Log("switching");
        if (async != null)
        {
            async.allowSceneActivation = true;
        }
    }

    public void ActivateScene()
    {
        if (async != null)
        {
            async.allowSceneActivation = true;
        }
    }

    void load()
    {

        InvokeRepeating("ProgressBarCount", 0, 1f);
    }

    void ProgressBarCount()
    {
        percent = percent + 10;
        if (percent == 60)
        {
            AdsNetwork.ShowNonIncentiveAd("chartboost");
            ActivateScene();
        }
        else if (percent == 100)
        {
            CancelInvoke("ProgressBarCount");
        }

        bar.GetComponent<Image>().fillAmount = percent / 100;

    }
}
