/*
 * Spawns a short-lived water-ring effect at a spawn point on a timer. The interval is shorter
 * while the RCC car controller on this object reports positive speed and longer otherwise.
 */
using UnityEngine;

public class BaotWakes : MonoBehaviour {

    float waterRingSpawnFrequency;
    public float waterRingFrequencySwim = 0.1f;
    public float waterRingFrequencyIdle = 0.8f;
    float timer;
    public GameObject waterRingEffect;

    public GameObject spawnpos;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		WaterRingEffect();
	}

    void WaterRingEffect()
    {
        if(gameObject.GetComponent<RCC_CarControllerV3>().speed>0)
        {
            waterRingSpawnFrequency = waterRingFrequencySwim;
        }
        else
        {
            waterRingSpawnFrequency = waterRingFrequencyIdle;
        }

        // Example with the defaults: while moving, a ring spawns each time the timer passes 0.1 s,
        // about ten per second; while idle, one every 0.8 s. Each ring is destroyed after 1 s, and
        // resetting to 0 drops any overshoot.
        timer = timer + Time.deltaTime;
        if(timer >= waterRingSpawnFrequency)
        {
            GameObject wave =  Instantiate(waterRingEffect, spawnpos.transform.position, Quaternion.identity);
            Destroy(wave, 1f);
            timer = 0;
        }
    }


}
