/*
 * Walks a navigation-mesh agent around a loop of four waypoints. It starts at a random waypoint,
 * and each time it comes within one unit of its current target it heads for the next one, wrapping
 * from the fourth back to the first.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    private UnityEngine.AI.NavMeshAgent agent;
    public GameObject[] target;
    int currentTarget;
    // Use this for initialization
    void Start()
    {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        // The integer overload of Random.Range excludes its upper bound, so the starting index is
        // 0 to 3.
        currentTarget = Random.Range(0, 4);
        agent.SetDestination(target[currentTarget].transform.position);
        Debug.Log(currentTarget);
        
    }

    // Update is called once per frame
    void Update()
    {
        float distance =  Vector3.Distance(target[currentTarget].transform.position, gameObject.transform.position);
        if(distance < 1f)
        {
            Debug.Log(distance);
            if(currentTarget<3)
            {
                currentTarget++;
                agent.SetDestination(target[currentTarget].transform.position);
                Debug.Log(currentTarget);
            }
            else if(currentTarget == 3)
            {
                currentTarget = 0;
                agent.SetDestination(target[currentTarget].transform.position);
                Debug.Log(currentTarget);
            }
        }
    }
}
