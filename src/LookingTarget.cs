using UnityEngine;

/// <summary>
/// Turns this object to face target every frame. _instance holds whichever instance woke last.
/// </summary>
public class LookingTarget : MonoBehaviour
{

    public GameObject target;
    public static LookingTarget _instance;
    // Use this for initialization
    void Awake ()
    {
        _instance = this;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // A null target leaves the rotation unchanged.
        if (target != null)
        {

            transform.LookAt(target.transform.position);
        }
    }
}
