/*
 * Drives the spray control as a press-and-hold pair. buttonDown turns on the spray sound and
 * emitter, sets the isSpray animator flag on players[1] and swaps the carrying model for the
 * action model; buttonUp reverses each of these steps. Both reach scene objects through the
 * GamePlaymanager singleton, which must already be set.
 */
using UnityEngine;
public class FireExtinguisher : MonoBehaviour {

    public GameObject waterSpraySound;
    public GameObject waterSprayEmitter;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void buttonDown() {
        waterSpraySound.SetActive(true);
        waterSprayEmitter.SetActive(true);
        GamePlaymanager._instance.players[1].GetComponent<Animator>().SetBool("isSpray",true);
        GamePlaymanager._instance.feAction.SetActive(true);
        GamePlaymanager._instance.feCarrying.SetActive(false);
    }
    public void buttonUp() {
        waterSpraySound.SetActive(false);
        waterSprayEmitter.SetActive(false);
        GamePlaymanager._instance.players[1].GetComponent<Animator>().SetBool("isSpray", false);
        GamePlaymanager._instance.feAction.SetActive(false);
        GamePlaymanager._instance.feCarrying.SetActive(true);
    }
}
