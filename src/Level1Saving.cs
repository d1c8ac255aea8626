using UnityEngine;

/// <summary>
/// The trigger method below takes a nonstandard name, so Unity never calls it as a trigger
/// callback.
/// </summary>
public class Level1Saving : MonoBehaviour {
    public AudioClip clip;

	// Use this for initialization
	void Start () {

       
    }
	
	// Update is called once per frame
	void Update () {

    }

    void OnTriggerEnteer(Collider Col)
    {
    }
}
