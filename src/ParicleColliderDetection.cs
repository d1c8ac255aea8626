/*
 * Counts particle hits on a fire: each collision shrinks the particle system's constant start size
 * by 0.005, and once it falls below zero the fire is treated as put out. Levels 3 and 6 then point
 * LookingTarget at the pickup point, and level 3 also shows Victim1 once. Other levels point it at
 * the next fire and start GamePlaymanager's levelComplete coroutine when no fire-tagged object is
 * left.
 */
using UnityEngine;
public class ParicleColliderDetection : MonoBehaviour
{
    ParticleSystem ps;

    float startSize;
    public bool isfireExtinguished;
    public GameObject Victim1 ;
    bool isVictimActive;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnParticleCollision(GameObject other)
    {
        ps = GetComponent<ParticleSystem>();
        var main = ps.main;

        if (main.startSize.constant >= 0.0f)
        {
            startSize = main.startSize.constant;

            startSize = startSize - 0.005f;
            main.startSize = startSize;

        }

        // This is checked in the same call, so the hit that drives the size below zero runs this
        // block at once; a start size of 0.5 needs about a hundred hits.
        if (main.startSize.constant < 0.0f)
        {

            // Dropping the tag means later FindGameObjectWithTag searches no longer return this
            // object.
            gameObject.tag = "Untagged";

            isfireExtinguished = true;
            if (PlayerPrefs.GetInt("levelno") == 3 || PlayerPrefs.GetInt("levelno") == 6)
            {
                LookingTarget._instance.target = GameObject.FindGameObjectWithTag("pickpoint");

                if (PlayerPrefs.GetInt("levelno") == 3)
                {
                    if (Victim1 &&  !isVictimActive)
                    {
                        isVictimActive = true;
                     
                        Victim1.SetActive(true);

                        AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioLeve3_1);
                    }
                }
                else
                {
                    AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioLeve3_1);
                }
               
            }
            else
            {
                LookingTarget._instance.target = GameObject.FindGameObjectWithTag("fire");


                transform.GetChild(0).GetComponent<Animator>().SetBool("isIdle", true);
                transform.GetChild(1).GetComponent<Animator>().SetBool("isIdle", true);
                if (GameObject.FindGameObjectWithTag("fire") == null)
                {
                    LookingTarget._instance.target = null;
                    GamePlaymanager._instance.StartCoroutine("levelComplete");

                }
            }


            Destroy(gameObject.GetComponent<BoxCollider>());

        }

    }


    //Add the script to the particle system GameObject

}
