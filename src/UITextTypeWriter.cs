/*
 * Shows a per-level briefing. After a camera fade it picks the text and voice clip for the saved
 * level number, then types the text out one character at a time with a typewriter sound. The OK
 * button hides that level's camera, shows the game UI and turns this object off. Awake, the
 * delayed StartLevel, assigCurrentLevelText and the PlayText coroutine run in that order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour
{
    public Text txt;
    string story;
    public GameObject[] _cam;
    public GameObject UI;
    public AudioClip[] _clip;
    public GameObject Obj;
    /// <summary>
    /// Zero-based index into _cam, worked out from the saved level number in OkButton.
    /// </summary>
    int levelIndex;

    void Awake()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1f, 1f);
        // StartLevel runs 2.5 seconds later, which gives the camera fade time to play first.
        Invoke("StartLevel", 2.5f);
    }
    void StartLevel()
    {
        Obj.SetActive(true);
        assigCurrentLevelText();
    }
    private void assigCurrentLevelText()
    {
        // Levels 1 to 10 map to _clip[level - 1]; for example, level 3 sets the beach fire text
        // and plays _clip[2]. Any other value leaves txt unchanged and plays no clip.
        switch(PlayerPrefs.GetInt("levelno"))
        {

            case 1:
                {
                    txt.text = " Welcome to beach rescue training, A Lady is drowning she cannot swim, Go fast and help her.";
                    AudioManager._Instance.OnClipPlay(_clip[0]);                    
                    break;
                }

            case 2:
                {
                    txt.text = "Shark Attack on the boat, Go Fast and rescue the people.";
                    AudioManager._Instance.OnClipPlay(_clip[1]);
                    break;
                }
            case 3:
                {
                    txt.text = "Fire on the beach, you must save the victim to beacome a rescue hero";
                    AudioManager._Instance.OnClipPlay(_clip[2]);
                    break;
                }
            case 4:
                {
                    txt.text = "Fire on the boat, people are drowning, you must save them.";
                    AudioManager._Instance.OnClipPlay(_clip[3]);
                    break;
                }
            case 5:
                {
                    txt.text = "Fire is everywhere you must become the rescue hero.";
                    AudioManager._Instance.OnClipPlay(_clip[4]);
                    break;
                }
            case 6:
                {
                    txt.text = "A man is burn you take them hospital.";
                    AudioManager._Instance.OnClipPlay(_clip[5]);
                    break;
                }
            case 7:
                {
                    txt.text = "Help the people on beach.";
                    AudioManager._Instance.OnClipPlay(_clip[6]);
                    break;
                }
            case 8:
                {
                    txt.text = "Save the people on beach";
                    AudioManager._Instance.OnClipPlay(_clip[7]);
                    break;
                }
            case 9:
                {
                    txt.text = "Help the people on beach.";
                    AudioManager._Instance.OnClipPlay(_clip[8]);
                    break;
                }
            case 10:
                {
                    txt.text = "Save the people on beach.";
                    AudioManager._Instance.OnClipPlay(_clip[9]);
                    break;
                }

        }
        // The full text is kept in story and the label is cleared, so PlayText can rebuild it from
        // empty.
        story = txt.text;
        txt.text = string.Empty;
        // Started by name, so it can also be stopped by name.
        StartCoroutine("PlayText");

    }
    IEnumerator PlayText()
    {
        
        foreach (var c in story)
        {
            txt.text +=c;
            // One character per 0.1 s, so a 60-character line takes about 6 seconds to type.
            yield return new WaitForSeconds(.1f);
			if (SoundManager.instance != null)
				SoundManager.instance.playTypeWriter();
        }
    }
    public void OkButton()
    {
        // levelno 1 selects _cam[0]; levelno must be between 1 and _cam.Length for the index to be
        // valid.
        levelIndex = PlayerPrefs.GetInt("levelno") - 1;
        if (_cam[levelIndex].gameObject)
        {
            _cam[levelIndex].gameObject.SetActive(false);
        }
        if (UI)
        {
            UI.SetActive(true);
        }
        AudioManager._Instance.adSource[1].Play();
        // Deactivating this GameObject also stops PlayText if it is still typing.
        this.gameObject.SetActive(false);
    }
}
