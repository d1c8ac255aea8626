/*
 * Plays sounds for the whole game. Awake registers a static instance, and its methods play clips
 * as one-shots on the AudioSource attached to the same object. Background music is switched on and
 * off by activating or deactivating the GameObject of the second entry in adSource. Some methods
 * reset the shared source's volume before playing, while others play at whatever volume the last
 * caller left.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	//----------------Sound objects------

	public AudioSource[] adSource;   // 0 for sounds, 1 for background music.
	public AudioClip ButtonClick;	
	public AudioClip ButtonClick1;

	public AudioClip LevelFialSound;
	public AudioClip LevelCompleteSound;
	public AudioClip textSound;
	public AudioClip bottleBreak;
	public AudioClip enemyDiedSound;
	public AudioClip ringCollectSound;
	public AudioClip _audioWomenSaving;
	public AudioClip _audioWomenThanks;

	public AudioClip _audioMenSaving;
	public AudioClip _audioMenThanks;

	public AudioClip _audioLeve2DriveBoat;
	public AudioClip _audioLeve2GoFastAndSave;

	public AudioClip _audioLeve3_1;
	public AudioClip _audioLeve3_2;

	public AudioClip _audioLeve6_1;

	//----- End of sounds -------------

	public static AudioManager _Instance;

	// Use this for initialization
	void Awake()
	{
		// First wins: a later AudioManager neither replaces _Instance nor is destroyed.
		if (_Instance == null)
		{
			_Instance = this;
		}
	}

	void Start () 
	{
				
	}


	public void buttonSound()
	{
		// Plays only when the clip is assigned and an AudioSource exists; Unity's object-to-bool
		// check treats unassigned or destroyed references as false.
		if(ButtonClick && GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().volume=1.0f;
			GetComponent<AudioSource>().PlayOneShot(ButtonClick);
		}
	}

	public void buttonSound1()
	{
		if(ButtonClick1 && GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().volume=1.0f;
			GetComponent<AudioSource>().PlayOneShot(ButtonClick1);
		}
	}


	public void levelFailSound()
	{
		if(LevelFialSound && GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().PlayOneShot(LevelFialSound);
		}
	}

	public void levelCompleteSound()
	{
		if(LevelCompleteSound && GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().PlayOneShot(LevelCompleteSound);
		}
	}

	public void txtWriteeSound()
	{
		if(textSound && GetComponent<AudioSource>())
		{
			// The volume stays at 0.1 afterwards. A method that sets no volume, such as
			// levelFailSound, then plays quietly until buttonSound, buttonSound1 or _PlayClip sets
			// it back to 1.
			GetComponent<AudioSource>().volume=0.1f;
			GetComponent<AudioSource>().PlayOneShot(textSound);
		}
	}

	public void EnemyDeath () {

		if(enemyDiedSound && GetComponent<AudioSource>()){

			GetComponent<AudioSource>().PlayOneShot(enemyDiedSound);
		}
	}
	
	public void OnRingCollectSound()
	{
		if(ringCollectSound)
		{
			GetComponent<AudioSource>().PlayOneShot(ringCollectSound);
		}
	}

	public void BottleBreakSound()
	{
		if(bottleBreak && GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().PlayOneShot(bottleBreak);
		}
	}

	/// <summary>
	/// Plays any clip passed in, after forcing the volume back to 1.
	/// </summary>
	public void _PlayClip (AudioClip clip)
	{
		if (GetComponent<AudioSource> ()) {
			GetComponent<AudioSource>().volume=1.0f;
			GetComponent<AudioSource> ().PlayOneShot (clip);		
		}
	}

	public void OnHuntingFishSound (AudioClip clip)
	{
		if(clip!=null)
		{
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}

	public void OnClipPlay(AudioClip clip)
	{
		if(clip != null)
		{			
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}


	// Background music
	public void PlayBgMusic()
	{
		// Needs adSource to hold at least two entries, since index 1 is read directly.
		if (adSource [1]) {
			adSource [1].gameObject.SetActive (true);		
		}
	}

	public void stopBgMusic()
	{
		if (adSource [1]) {
			adSource [1].gameObject.SetActive (false);		
		}
	}
}
