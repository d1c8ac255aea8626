using UnityEngine;
using UnityEngine.UI;
public class TranslateParticle : MonoBehaviour
{
    public GameObject target;
    // Start is called before the first frame update
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

        // Turns toward target by at most 10 radians per second. A zero magnitude delta keeps the
        // forward vector's length.
        Vector3 targetPos = target.transform.position - transform.position;
        float maxRadiansDelta = 10f * Time.deltaTime;

        Vector3 newVector = Vector3.RotateTowards(transform.forward, targetPos, maxRadiansDelta, 0f);

        Debug.DrawRay(transform.position, newVector, Color.red);
        // target must be set, or this throws every frame.
        transform.rotation = Quaternion.LookRotation(newVector);

    }
}
