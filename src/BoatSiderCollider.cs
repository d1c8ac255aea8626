/*
 * Each frame, enables the side-collider object while this object's Rigidbody is kinematic and
 * disables it otherwise.
 */
using UnityEngine;

public class BoatSiderCollider : MonoBehaviour {

    public GameObject sideColliders;

	// Use this for initialization
	void Start () {
		
	}

    void Update () {
        if (gameObject.GetComponent<Rigidbody>().isKinematic)
        {
            sideColliders.SetActive(true);

        }

        else
        {
            sideColliders.SetActive(false);
        }
    }
	
}
