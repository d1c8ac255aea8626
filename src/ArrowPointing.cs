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
        elapsed = elapsed + Time.deltaTime;
        if (elapsed < 1f)
        {
            transform.Translate(-transform.up * Time.deltaTime);
        }
        
	}

    private float elapsed;

    bool flag = true;
}
