/*
 * Drives the rescue objectives of each level from the physics callbacks of the character it sits
 * on. OnTriggerEnter filters colliders by tag and passes victims and pick points to
 * LevelsActivityManager, which picks a per-level routine from the saved "levelno" preference.
 * Those routines hide the touched trigger, reparent or reposition victims, swap animator
 * controllers, switch the on-foot and vehicle UI panels and cameras, and move the guidance target
 * to the next goal. The static activityCounter and isSwimmerOccupied are shared by every instance
 * and carry progress between steps, so each step relies on the earlier ones having run in order.
 * Timed parts run as coroutines or Invoke calls that end by starting GamePlaymanager's
 * levelComplete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActivityManager : MonoBehaviour
{
    private GameObject victim, fireVictim;
    /// <summary>
    /// Step index shared by all instances of this component. The boat levels branch on it (0 take
    /// the boat, 1 park it, 2 and 3 rescues), and several coroutines use it to choose which child
    /// of the level object to show.
    /// </summary>
    public static int activityCounter = 0;
    /// <summary>
    /// True while a rescued swimmer is being carried. While it is set, OnTriggerEnter ignores
    /// further victim triggers, and the two carry-pose methods below act only when it is set.
    /// </summary>
    public static bool isSwimmerOccupied = false;
    /// <summary>
    /// Per-instance flags. Only isGirlCarrying is read, and it chooses which victim model the carry
    /// and release steps move.
    /// </summary>
    private bool isGirlCarrying, isManCarrying;
    public AnimationClip[] carryvictimclips, normalclips;
    protected Animator animator;
    protected AnimatorOverrideController animatorOverrideController;

    /// <summary>
    /// Counts victims released by this instance on the boat levels; reaching 2 ends the rescue
    /// phase. It is never reset, so it counts over the component's lifetime.
    /// </summary>
    int totalrescued;
    void Start()
    {
        // Statics outlive scene loads in Unity, so they are reset here. Without this, a replayed
        // level would resume from the previous run's step.
        activityCounter = 0;
        isSwimmerOccupied = false;
    }

    public void carriedVictimOutOfWater()
    {

        // && binds tighter than ||, so this reads as: carrying a swimmer and the level is 1 or 7.
        if (isSwimmerOccupied && PlayerPrefs.GetInt("levelno") == 1 || isSwimmerOccupied && (PlayerPrefs.GetInt("levelno") == 7))
        {
            Animator PlayerAnimator= GamePlaymanager._instance.players[0].GetComponent<Animator>();

            // Resources.Load with an "as" cast gives null when the asset is missing or is not a
            // RuntimeAnimatorController, which leaves the player without a controller.
            PlayerAnimator.runtimeAnimatorController = Resources.Load("fireman/FiremanModified") as RuntimeAnimatorController;

            if (isGirlCarrying)
            {
                GamePlaymanager._instance.victimGirl.GetComponent<Animator>().SetBool("isCarried", true);
                // Copies the world pose of the bcpos anchor once. No parenting is done here.
                GamePlaymanager._instance.victimGirl.transform.position = GamePlaymanager._instance.bcpos.transform.position;
                GamePlaymanager._instance.victimGirl.transform.rotation = GamePlaymanager._instance.bcpos.transform.rotation;
            }
        }
    }

    public void carriedVictimInsideWater()
    {
        // Counterpart of carriedVictimOutOfWater. It has no level check, only the carry flags, and
        // it leaves the player's animator controller as it is.
        if (isSwimmerOccupied && isGirlCarrying)
        {
            GamePlaymanager._instance.victimGirl.GetComponent<Animator>().SetBool("isCarried", false);
            GamePlaymanager._instance.victimGirl.transform.position = GamePlaymanager._instance.hbpos.transform.position;
            GamePlaymanager._instance.victimGirl.transform.rotation = GamePlaymanager._instance.hbpos.transform.rotation;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        // Touching a fire that is not yet extinguished kills the character by setting its health
        // to zero. The fire object is expected to carry ParicleColliderDetection.
        if (other.gameObject.CompareTag("fire") && !other.gameObject.GetComponent<ParicleColliderDetection>().isfireExtinguished)
        {
            gameObject.GetComponent<Invector.CharacterController.vThirdPersonController>().currentHealth = 0;
        }

    }
    void OnTriggerEnter(Collider other)
    {
        // Victims count only while no swimmer is being carried, and pick points only while this
        // component is enabled. The checks below are separate ifs, so each collider is tested
        // against every tag.
        if ((other.gameObject.CompareTag("victim") && !isSwimmerOccupied)||(other.gameObject.CompareTag("pickpoint") && enabled))
        {
           LevelsActivityManager(other);
      
        }


        // Fire victims skip the occupied check and also play the pickup sound.
        if (other.gameObject.CompareTag("firevictim"))
        {
            SoundManager.instance.playPickup();
            LevelsActivityManager(other);
        }

        if (other.gameObject.CompareTag("finalpickpoint"))
        {
            SoundManager.instance.playPickup();
            other.gameObject.SetActive(false);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // The coroutine is started by its name string, so renaming levelComplete breaks this
            // without a compile error. Making the body kinematic stops it from moving during the
            // finish.
            GamePlaymanager._instance.StartCoroutine("levelComplete");
           
        }

        if (other.gameObject.CompareTag("ExitWater"))
        {
            // Enter shows the ExitWater trigger's first child and OnTriggerExit hides it, so the
            // child is visible only while the character is inside.
            other.gameObject.transform.GetChild(0).gameObject.SetActive(true);

        }


    
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("ExitWater"))
        {
            other.gameObject.transform.GetChild(0).gameObject.SetActive(false);

        }
    }

    void LevelsActivityManager(Collider other)
    {

        // Levels 2, 4 and 10 share the boat flow. Levels 5, 8 and 9 do nothing here, and unknown
        // numbers fall to default.
        switch (PlayerPrefs.GetInt("levelno"))
        {
            case 1:firstLevelActivities(other);
                break;
            case 2:secondLevelActivities(other);
                break;
            case 3:thirdLevelActivities(other);
                break;
            case 4:secondLevelActivities(other);
                break;
            case 5:  
                break;
            case 6: sixLevelActivities(other);
                break;
            case 7:seventhActivities(other);
                break;
            case 8:
                break;
            case 9:
                break;
            case 10: secondLevelActivities(other);
                break;
            default:
                break;
        }

    }

    //Water woman
    void firstLevelActivities(Collider other)
    {
        if (other.gameObject.CompareTag("victim"))
        {
            // On level 1, touching the swimmer hides it and shows the carried girl model. It also
            // reveals the pick point under level 0's first child and points guidance at it.
            GamePlaymanager._instance.victimGirl.SetActive(true);
            other.gameObject.SetActive(false);
            LevelsManager._instance.levels[0].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            LookingTarget._instance.target = LevelsManager._instance.levels[0].transform.GetChild(0).transform.GetChild(0).gameObject; 
            isSwimmerOccupied = true;
            isGirlCarrying = true;
            AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioWomenSaving);
            

        }
        else if (other.gameObject.CompareTag("pickpoint"))
        {
            Animator fePlayerAnimator= GamePlaymanager._instance.players[0].GetComponent<Animator>();
            // The normal controller is restored before release. The girl is unparented and dropped
            // to a fixed height of -36 with her x and z kept, and her pitch is cleared so she
            // stands upright.
            fePlayerAnimator.runtimeAnimatorController = Resources.Load("fireman/MeleeFireman") as RuntimeAnimatorController;
            other.gameObject.SetActive(false);
            GamePlaymanager._instance.victimGirl.transform.parent = null;
            GamePlaymanager._instance.victimGirl.GetComponent<Animator>().SetBool("isHumanRescued", true);
            GameObject girl = GamePlaymanager._instance.victimGirl;
            girl.transform.position = new Vector3(girl.transform.position.x, -36, girl.transform.position.z);
            girl.transform.rotation = Quaternion.Euler(0, girl.transform.eulerAngles.y, girl.transform.eulerAngles.z);
            AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioWomenThanks);

            // Invoke calls by name after 2 s, so the string must match the method below.
            Invoke("CallingLevelComplete", 2f);
        }
    }

    /// <summary>
    /// Wrapper that lets Invoke delay the levelComplete coroutine, because Invoke cannot start a
    /// coroutine itself.
    /// </summary>
    void CallingLevelComplete()
    {
        GamePlaymanager._instance.StartCoroutine("levelComplete");
    }


    //Men and women
    void secondLevelActivities(Collider other)
    {// checking whether the collider hits with particular tag

        // Only the object named beachboy may start the flow from a victim. Pick points start it
        // from any instance.
        if (other.gameObject.CompareTag("victim") && this.gameObject.name.Equals("beachboy"))
        {
            checkForCurrentPickupPoint(other);
        }
        else if (other.gameObject.CompareTag("pickpoint"))
        {
            checkForCurrentPickupPoint(other);
        }
    }

    void checkForCurrentPickupPoint(Collider other)
    {


        // On level 2 the order runs like this: at 0, catchBoat sets 1; at 1, boatParking sets 2;
        // each release then adds one, giving 3 and then 4. Picks leave the counter unchanged, so
        // cases 2 and 3 both handle picking and releasing.
        switch (activityCounter)
        {
            case 0: StartCoroutine(catchBoat(other));
                break;
            case 1:

                StartCoroutine(boatParking(other));
                break;
            case 2:
                if (other.gameObject.CompareTag("victim"))//Checks if Collider hits with vicitm
                {
                    pickReleventVictim(other);
                }
                if (other.gameObject.CompareTag("pickpoint"))
                {
                    releaseReleventVictim(other);
                    

                }
                break;

            case 3:
                if (other.gameObject.CompareTag("victim"))
                {
                    pickReleventVictim(other);
                }

                if (other.gameObject.CompareTag("pickpoint"))
                {
                    releaseReleventVictim(other);
                }
                break;

            default:
                break;

        }

    }
    IEnumerator catchBoat(Collider other)
    {
        GamePlaymanager._instance.camera.GetComponent<CameraFade>().StartCoroutine("ScreenFadeInOut", 0.5f);
        // The counter is raised before the yield, so another trigger during the next second
        // already sees the new step.
        activityCounter++;
        other.gameObject.SetActive(false);
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioLeve2DriveBoat);
       
        yield return new WaitForSeconds(1f);
       
        GamePlayUI._instance.characterPanel.SetActive(false);
        GamePlayUI._instance.vehiclePanel.SetActive(true);
        // The level object is indexed by levelno-1, so level 2 uses levels[1]. The counter is read
        // after the wait: from 1 it hides child 0 and shows child 1, and a change during the wait
        // shifts which children are toggled.
        LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(activityCounter - 1).gameObject.SetActive(false);
        LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(activityCounter).gameObject.SetActive(true);
        LookingTarget._instance.target = LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(activityCounter).transform.GetChild(0).gameObject;
        GamePlaymanager._instance.beachwall.SetActive(true);
        // The water becomes solid so the boat rests on it. boatParking turns it back into a
        // trigger for swimming.
        GamePlaymanager._instance.waterCollider.isTrigger = false;
        GamePlaymanager._instance.boatDriver.SetActive(true);
        GamePlaymanager._instance.players[2].GetComponent<Rigidbody>().isKinematic = false;
        GamePlaymanager._instance.camera.GetComponent<vThirdPersonCamera>().enabled = false;
        GamePlaymanager._instance.camera.GetComponent<RCC_Camera>().enabled = true;
        GamePlaymanager._instance.target.GetComponent<bl_MiniMap>().m_Target = GamePlaymanager._instance.players[2];
        // Deactivating this object stops its coroutines, so this has to stay the last step.
        this.gameObject.SetActive(false);
        Debug.Log("pickup" + activityCounter);

    }


    IEnumerator boatParking(Collider other)
    {
        // Step 1 to 2, where the player leaves the boat. players[0] is placed where the boat
        // driver was, the driver is hidden, and the camera and minimap switch back to the on-foot
        // character.
        activityCounter++;
        GamePlaymanager._instance.camera.GetComponent<CameraFade>().StartCoroutine("ScreenFadeInOut", 0.5f);
        other.GetComponent<bl_MiniMapItem>().HideItem();
        other.gameObject.SetActive(false);
        AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioLeve2GoFastAndSave);
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(1f);

        GamePlayUI._instance.characterPanel.SetActive(true);
        GamePlayUI._instance.vehiclePanel.SetActive(false);
        // FindGameObjectWithTag returns only active objects, so swimmers already picked up are
        // skipped, and it gives null once none remain.
        LookingTarget._instance.target = GameObject.FindGameObjectWithTag("victim");

        GamePlaymanager._instance.waterCollider.isTrigger = true;
        GamePlaymanager._instance.players[0].transform.position = GamePlaymanager._instance.boatDriver.transform.position;
        GamePlaymanager._instance.boatDriver.SetActive(false);
        GamePlaymanager._instance.players[0].SetActive(true);
        GamePlaymanager._instance.players[0].GetComponent<Rigidbody>().isKinematic = false;
        GamePlaymanager._instance.camera.GetComponent<vThirdPersonCamera>().enabled = true;
        GamePlaymanager._instance.camera.GetComponent<RCC_Camera>().enabled = false;
        GamePlaymanager._instance.target.GetComponent<bl_MiniMap>().m_Target = GamePlaymanager._instance.players[0];
    }

    //picks the victim which ambulance carries
    void pickReleventVictim(Collider other)
    {//Take the victim to rescue
        
        // The touched swimmer is hidden and the matching carried model is shown. The name "girl"
        // selects the girl; any other name counts as the man.
        other.gameObject.SetActive(false);

        if (other.gameObject.name.Equals("girl"))
        {
            GamePlaymanager._instance.victimGirl.SetActive(true);
            isGirlCarrying = true;
            AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioWomenSaving);
        }
        else
        {
            GamePlaymanager._instance.victimMan.SetActive(true);
            isGirlCarrying = false;
            AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioMenSaving);

        }
     
        // Blocks further victim pickups until release, and reveals the boat pick point as the next
        // goal.
        isSwimmerOccupied = true;//For entering Releavent Victim In To Boat
        GamePlaymanager._instance.boatpickpoint.SetActive(true);
        LookingTarget._instance.target = GamePlaymanager._instance.boatpickpoint;
    }

    //anount rescued by the ambulance
    void releaseReleventVictim(Collider other)
    {//rescue
        // Each release parents the victim to the boat, players[2], at its seat anchor (boatfvp for
        // the girl, boatsvp for the man), so the victim rides along with it.
        activityCounter++;
        //Logic for respective victim

        other.gameObject.SetActive(false);
        if (isGirlCarrying)
        {
            GamePlaymanager._instance.victimGirl.transform.parent = GamePlaymanager._instance.players[2].transform;
            GamePlaymanager._instance.victimGirl.GetComponent<Animator>().SetBool("isHumanRescued", true);
            GameObject girl = GamePlaymanager._instance.victimGirl;
            girl.transform.rotation = Quaternion.Euler(0, girl.transform.eulerAngles.y, girl.transform.eulerAngles.z);
            GamePlaymanager._instance.victimGirl.transform.position = GamePlaymanager._instance.boatfvp.transform.position;
            totalrescued++;
            AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioWomenThanks);
        }
        else
        {
            GamePlaymanager._instance.victimMan.transform.parent = GamePlaymanager._instance.players[2].transform;
            GamePlaymanager._instance.victimMan.GetComponent<Animator>().SetBool("isHumanRescued", true);
            GamePlaymanager._instance.victimMan.transform.position = GamePlaymanager._instance.boatsvp.transform.position;
            GameObject man = GamePlaymanager._instance.victimMan;
            man.transform.rotation = Quaternion.Euler(0, man.transform.eulerAngles.y, man.transform.eulerAngles.z);
            totalrescued++;
            AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioMenThanks);
        }

        isSwimmerOccupied = false;
        isGirlCarrying = false;
        //After rescuing the victim Set directions to get access to victim
        LookingTarget._instance.target = GameObject.FindGameObjectWithTag("victim");

        // After the second release, levels 4 and 10 go back to driving. catchBoat runs
        // synchronously up to its yield and raises the counter from 4 to 5, then the next line
        // sets it to 2, so when it resumes it hides child 1 and shows child 2. Other levels finish
        // after 1.5 s.
        if (totalrescued == 2)
        {
            if (PlayerPrefs.GetInt("levelno") == 4 || PlayerPrefs.GetInt("levelno") == 10)
            {

                StartCoroutine(catchBoat(other));
                activityCounter = 2;
                
                Debug.Log("catchtheboat " + other.name + " " + activityCounter);
            }

            else
            {

                LookingTarget._instance.target = null;
                Invoke("CallingLevelComplete", 1.5f);

            }
        }
    }

    // Third level activities(OnlyOne Fire Man)

    void thirdLevelActivities(Collider other)
    {
        if (other.gameObject.CompareTag("firevictim"))
        {
            other.gameObject.GetComponent<Animator>().SetBool("isCarried", true);

            // The victim is parented to the fifth ancestor of feAction so it moves with the
            // carrier. Its capsule collider is destroyed at the end so it cannot fire this trigger
            // again.
            other.gameObject.transform.parent = GamePlaymanager._instance.feAction.transform.parent.parent.parent.parent.parent;
            Animator PlayerAnimator = GamePlaymanager._instance.players[1].GetComponent<Animator>();
            PlayerAnimator.runtimeAnimatorController = Resources.Load("fireman/FiremanModified") as RuntimeAnimatorController;

            StartCoroutine(changeVictimPosition());
            fireVictim = other.gameObject;
            GamePlaymanager._instance.feCarrying.SetActive(false);
            Destroy(other.gameObject.GetComponent<CapsuleCollider>());
        }
        if (other.gameObject.CompareTag("pickpoint"))
        {
            Animator PlayerAnimator = GamePlaymanager._instance.players[1].GetComponent<Animator>();
            PlayerAnimator.runtimeAnimatorController = Resources.Load("fireman/MeleeFireman") as RuntimeAnimatorController;
            other.gameObject.SetActive(false);

            // fireVictim is set only by a firevictim pickup. Reaching the pick point first would
            // leave it unset.
            fireVictim.GetComponent<Animator>().SetBool("isCarried", false);
            fireVictim.transform.parent = null;
            LookingTarget._instance.target = null;
            AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioLeve3_2);
        }
    }

    IEnumerator changeVictimPosition()
    {
        yield return new WaitForSeconds(0.5f);
        // Waits 0.5 s, then sets the pose relative to the new parent. It reads fireVictim, which
        // is assigned right after this coroutine starts and is set by the time the wait ends.
        fireVictim.transform.localPosition = new Vector3(0f, -1.5f, 0.21f);
        fireVictim.transform.localRotation = Quaternion.Euler(0, 90, 0);
        // Shows the current level's step child 1 and points guidance at its first child.
        LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(1).gameObject.SetActive(true);
        LookingTarget._instance.target = LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(1).transform.GetChild(0).gameObject;
    }

    void sixLevelActivities(Collider other)
    {
        if (other.gameObject.CompareTag("firevictim"))
        {
            // Starting from counter 0, this shows level child 1, the same child that
            // changeVictimPosition shows later.
            activityCounter++;
           
            LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(activityCounter).gameObject.SetActive(true);
            other.gameObject.GetComponent<Animator>().SetBool("isCarried", true);
            Animator PlayerAnimator = GamePlaymanager._instance.players[1].GetComponent<Animator>();
            PlayerAnimator.runtimeAnimatorController = Resources.Load("fireman/FiremanModified") as RuntimeAnimatorController;
            // The ambulance, players[3], is placed on the object tagged ambtarget so it is ready
            // for the drive.
            GamePlaymanager._instance.players[3].SetActive(true);//Made Active to carry to Other Ambulance
            GamePlaymanager._instance.players[3].transform.position = GameObject.FindGameObjectWithTag("ambtarget").transform.position;
            other.gameObject.transform.parent = GamePlaymanager._instance.feAction.transform.parent.parent.parent.parent.parent;
            StartCoroutine(changeVictimPosition());
            fireVictim = other.gameObject;
            GamePlaymanager._instance.feCarrying.SetActive(false);
            Destroy(other.gameObject.GetComponent<CapsuleCollider>());

        }

        if (other.gameObject.CompareTag("pickpoint"))
        {
            StartCoroutine(ambulanceControl(other));
        }

    }
    IEnumerator ambulanceControl(Collider other)
    {
        GamePlaymanager._instance.camera.GetComponent<CameraFade>().StartCoroutine("ScreenFadeInOut", 0.5f);
        // The fireman's controller is reset before the wait. After it, the flow hides child 1,
        // shows child 2 and hands control to players[3] with the vehicle camera, aimed at
        // finalpickpoint.
        activityCounter++;
        fireVictim.GetComponent<Animator>().SetBool("isCarried", false);
        other.gameObject.SetActive(false);
        Animator PlayerAnimator = GamePlaymanager._instance.players[1].GetComponent<Animator>();
        PlayerAnimator.runtimeAnimatorController = Resources.Load("fireman/MeleeFireman") as RuntimeAnimatorController;
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(1f);
       
        AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioLeve6_1);
        GamePlayUI._instance.characterPanel.SetActive(false);
        GamePlayUI._instance.vehiclePanel.SetActive(true);
        LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(1).gameObject.SetActive(false);
        LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(2).gameObject.SetActive(true);
        LookingTarget._instance.target = GameObject.FindGameObjectWithTag("finalpickpoint");
        GamePlaymanager._instance.beachwall.SetActive(true);
        GamePlaymanager._instance.players[3].GetComponent<Rigidbody>().isKinematic = false;
        GamePlaymanager._instance.players[3].GetComponent<AudioSource>().enabled = true;
        GamePlaymanager._instance.camera.GetComponent<vThirdPersonCamera>().enabled = false;
        GamePlaymanager._instance.camera.GetComponent<RCC_Camera>().playerCar = GamePlaymanager._instance.players[3].transform;
        GamePlaymanager._instance.camera.GetComponent<RCC_Camera>().enabled = true;
        this.gameObject.SetActive(false);
        Debug.Log("pickup" + activityCounter);

    }

    void seventhActivities(Collider other)
    {
        if (other.gameObject.CompareTag("victim") )
        {
            GamePlaymanager._instance.victimGirl.SetActive(true);
            other.gameObject.SetActive(false);
            // levels[6] belongs to level 7. The ambulance players[3] is brought in now so it waits
            // at ambtarget.
            LevelsManager._instance.levels[6].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            GamePlaymanager._instance.players[3].SetActive(true);//Made Active to carry to Other Ambulance
            GamePlaymanager._instance.players[3].transform.position = GameObject.FindGameObjectWithTag("ambtarget").transform.position;
            LookingTarget._instance.target = GameObject.FindGameObjectWithTag("pickpoint");

            isSwimmerOccupied = true;
            isGirlCarrying = true;
            AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioWomenSaving);
        }
        else if (other.gameObject.CompareTag("pickpoint"))
        {
            other.gameObject.SetActive(false);
           GamePlaymanager._instance.victimGirl.transform.parent = null;
          GamePlaymanager._instance.victimGirl.GetComponent<Animator>().SetBool("isHumanRescued", true);
            GameObject girl = GamePlaymanager._instance.victimGirl;
            girl.transform.position = new Vector3(girl.transform.position.x, -36, girl.transform.position.z);
            girl.transform.rotation = Quaternion.Euler(0, girl.transform.eulerAngles.y, girl.transform.eulerAngles.z);

            GamePlayUI._instance.characterPanel.SetActive(false);
            GamePlayUI._instance.vehiclePanel.SetActive(true);
            // Here the panels switch before the fade, unlike ambulanceControl, where they switch
            // after the wait.
            StartCoroutine(ambulanceForSwimmer(other));
            AudioManager._Instance.OnClipPlay(AudioManager._Instance._audioLeve6_1);
        }

    }

    IEnumerator ambulanceForSwimmer(Collider other)
    {
        GamePlaymanager._instance.camera.GetComponent<CameraFade>().StartCoroutine("ScreenFadeInOut", 0.5f);
        activityCounter++;
        // The girl is hidden because the ambulance now carries the rescue. After the wait, level 7
        // hides child 0, shows child 1 and sends guidance to finalpickpoint.
        other.gameObject.SetActive(false);
        GamePlaymanager._instance.victimGirl.SetActive(false);
        Animator PlayerAnimator = GamePlaymanager._instance.players[1].GetComponent<Animator>();
        PlayerAnimator.runtimeAnimatorController = Resources.Load("fireman/MeleeFireman") as RuntimeAnimatorController;
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(1f);
        LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(0).gameObject.SetActive(false);
        LevelsManager._instance.levels[((PlayerPrefs.GetInt("levelno")) - 1)].transform.GetChild(1).gameObject.SetActive(true);
        LookingTarget._instance.target = GameObject.FindGameObjectWithTag("finalpickpoint");
        GamePlaymanager._instance.beachwall.SetActive(true);
        GamePlaymanager._instance.players[3].GetComponent<Rigidbody>().isKinematic = false;
        GamePlaymanager._instance.players[3].GetComponent<AudioSource>().enabled = true;
        GamePlaymanager._instance.camera.GetComponent<vThirdPersonCamera>().enabled = false;
        GamePlaymanager._instance.camera.GetComponent<RCC_Camera>().playerCar = GamePlaymanager._instance.players[3].transform;
        GamePlaymanager._instance.camera.GetComponent<RCC_Camera>().enabled = true;
        this.gameObject.SetActive(false);
        Debug.Log("pickup" + activityCounter);
    }

}
