using UnityEngine;
using UnityEngine.UI;
public class SWSWheelRotation : MonoBehaviour
{


    float speed;
	// Use this for initialization
	void Start ()
    {

		
	}



    // Update is called once per frame
    void Update ()
    {





        // Spins 500 degrees per second about local x, independent of frame rate.
        gameObject.transform.Rotate(Time.deltaTime * 500, 0, 0);
		
	}
}
