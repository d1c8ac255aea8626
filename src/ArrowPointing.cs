using UnityEngine;

/// <summary>
/// Moves the object along its negative up axis for the first second after it starts, then stops.
/// </summary>
public class ArrowPointing : MonoBehaviour
{
    	// Use this for initialization

	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        pt = pt + Time.deltaTime;
        if (pt < 1f)
        {
            transform.Translate(-transform.up * Time.deltaTime);
        }
        
	}

    private float pt;

    bool flag = true;
}
