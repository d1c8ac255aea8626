using UnityEngine;

public class RescueHuman : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets the bool once on start, so the Animator must define isTreadingWater.
        GetComponent<Animator>().SetBool("isTreadingWater", true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
