/*
 * Drives a NavMeshAgent around a loop of waypoints taken from the children of wpp, and halts it
 * while characters or other traffic overlap its trigger. Start places the object on the spawn
 * waypoint and heads for the next one; Update advances the index once the object is within 3 units
 * and wraps back to 0 after the last waypoint. The trigger callbacks disable the agent and the
 * wheel spin scripts on contact, and restore both, with a fresh destination, on exit.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavMeshTrafficAI : MonoBehaviour
{

    public GameObject[] waypoints;
    public GameObject wpp;
    public int spawnIndex = 0;
    public int nextWayPointIndex;
    NavMeshAgent agent;

    bool isStopedByCharacter = false;





    void Start()
    {
        // initialie waypoints array
       
        for(int i=0;i<wpp.transform.childCount;i++)
        {
            // The array is filled in place and not resized, so waypoints must already hold at
            // least as many slots as wpp has children.
            waypoints[i]=wpp.transform.GetChild(i).gameObject; 

        }
        // position agent
        gameObject.transform.position = waypoints[spawnIndex].transform.position;
        agent = gameObject.GetComponent<NavMeshAgent>();
        agent.enabled = true;
        // initialize destination as next waypont
        nextWayPointIndex = (spawnIndex + 1) % waypoints.Length;
        agent.SetDestination(waypoints[nextWayPointIndex].transform.position);
    }

    // Update is called once per frame
    void Update()
    {

        if (nextWayPointIndex < waypoints.Length)
        {
            // get distance to current destination
            float distance = Vector3.Distance(waypoints[nextWayPointIndex].transform.position, transform.position);

            // if  vehicle is closer to destination than 3 units, move to next destination waypoint
            if (distance <= 3)
            {
                // Passing the last waypoint leaves the index equal to Length with no new
                // destination this frame; next frame the else branch resets it to 0 and heads back
                // to the first waypoint.
                nextWayPointIndex += 1;
                // if next index falls within array range
                if (nextWayPointIndex < waypoints.Length)
                {
                    // set new destination
                    agent.SetDestination(waypoints[nextWayPointIndex].transform.position);
                }
            }
        }
        else
        {
            nextWayPointIndex = 0;
            // set new destination
            agent.SetDestination(waypoints[nextWayPointIndex].transform.position);
        }

    }

    void OnTriggerEnter(Collider other)
    {
    }

    void OnTriggerStay(Collider other)
    {
        // Objects tagged enemycar ignore these contacts and keep driving.
        if (!gameObject.CompareTag("enemycar"))
        {
            if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("playercar") || other.gameObject.CompareTag("Enemy") || other.gameObject.CompareTag("CompanionAI"))
            {
                gameObject.GetComponent<NavMeshAgent>().enabled = false;



                isStopedByCharacter = true;

                SWSWheelRotation[] wheels = GetComponentsInChildren<SWSWheelRotation>();
                foreach (SWSWheelRotation item in wheels)
                {

                    item.enabled = false;


                }

            }


            if (other.gameObject.CompareTag("Traffic"))
            {

                // Traffic only keeps this car halted if a character has already stopped it;
                // traffic alone never stops it.
                if (isStopedByCharacter)
                {
                    gameObject.GetComponent<NavMeshAgent>().enabled = false;
                    SWSWheelRotation[] wheels = GetComponentsInChildren<SWSWheelRotation>();
                    foreach (SWSWheelRotation item in wheels)
                    {

                        item.enabled = false;


                    }
                }
            }

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (!gameObject.CompareTag("enemycar"))
        {

            if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("playercar") || other.gameObject.CompareTag("Enemy") || other.gameObject.CompareTag("CompanionAI") || other.gameObject.CompareTag("Traffic"))
            {
                gameObject.GetComponent<NavMeshAgent>().enabled = true;
                // The agent is re-enabled before SetDestination, which needs an active agent.
                // Leaving any one of these colliders restarts the car even if another still
                // overlaps, until the next OnTriggerStay halts it again.
                agent.SetDestination(waypoints[nextWayPointIndex].transform.position);
                isStopedByCharacter = false;

                SWSWheelRotation[] wheels = GetComponentsInChildren<SWSWheelRotation>();

                foreach (SWSWheelRotation item in wheels)
                {

                    item.enabled = true;


                }
            }

        }

    }
}
