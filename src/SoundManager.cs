/*
 * Holds two AudioSources behind a static instance: one for button clicks and ad hoc clips, one for
 * gameplay cues. Each play method sets the clip and calls Play, cutting off whatever that source
 * was playing.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoundManager : MonoBehaviour
{

    public static SoundManager instance;

    public AudioSource soundManagerAudioSource;
    public AudioSource generalButtonAudioSource;

    public AudioClip generalButtonClip, typewriter, humanHit, humanDeath, pickup, success, fail;




    void Start()
    {
        // This is set in Start rather than Awake, so instance is null during other scripts' Awake
        // and possibly their Start; callers check for null.
        instance = this;








    }







    void Update()
    {

    }
    public void playGenralButtonSound()
    {


        generalButtonAudioSource.clip = generalButtonClip;
        generalButtonAudioSource.Play();




    }


    public void playHumanHitButtonSound()
    {

        // The gameplay source is shared, so every cue sets its own volume; without this reset, a
        // cue played after playTypeWriter would stay at 0.3.
        soundManagerAudioSource.volume = 1f;

        soundManagerAudioSource.clip = humanHit;

        soundManagerAudioSource.Play();




    }
    public void playHumenDeath()
    {

        soundManagerAudioSource.volume = 1f;

        soundManagerAudioSource.clip = humanDeath;

        soundManagerAudioSource.Play();




    }
    public void playPickup()
    {

        soundManagerAudioSource.volume = 1f;

        soundManagerAudioSource.clip = pickup;

        soundManagerAudioSource.Play();




    }




    public void playTypeWriter()
    {

        soundManagerAudioSource.volume = 0.3f;

        soundManagerAudioSource.clip = typewriter;

        soundManagerAudioSource.Play();




    }



    public void playLevelSuccess()
    {

        soundManagerAudioSource.volume = 1f;

        soundManagerAudioSource.clip = success;

        soundManagerAudioSource.Play();




    }
    public void playLevelFail()
    {

        soundManagerAudioSource.volume = 1f;

        soundManagerAudioSource.clip = fail;

        soundManagerAudioSource.Play();




    }


    public void _OnObjectAduio(AudioClip clip)
    {
        generalButtonAudioSource.clip = clip;
        generalButtonAudioSource.Play();
    }
}
