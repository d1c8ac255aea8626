/*
 * Wraps the Animator's controller in an AnimatorOverrideController at start without restarting the
 * animation: each layer's current state and normalized time are saved, the controller is swapped,
 * and after a zero-time Update every layer resumes where it was. ChangeClip then swaps the clip
 * named currentClipName for another.
 */
using UnityEngine;

public class SaveOrRestoreState : MonoBehaviour
{
    private Animator anim;

    AnimatorOverrideController overrideController;

    AnimatorStateInfo[] layerInfo;

	// Use this for initialization
	void Start ()
    {

        anim = GetComponent<Animator>();

        overrideController = new AnimatorOverrideController ();

        //Save layer's current state
        layerInfo = new AnimatorStateInfo[anim.layerCount];
        for (int i = 0; i < anim.layerCount; i++)
        {
            layerInfo[i] = anim.GetCurrentAnimatorStateInfo(i);
        }


        //set controller
        overrideController.runtimeAnimatorController = anim.runtimeAnimatorController;
        anim.runtimeAnimatorController = overrideController;



        // Restore each layer's state
        anim.Update(0f);
        for (int i = 0; i < anim.layerCount; i++)
        {
            anim.Play(layerInfo[i].nameHash, i, layerInfo[i].normalizedTime);
        }
		
	}


    // Update is called once per frame
    void Update ()
    {
		
	}

    public void ChangeClip(AnimationClip clip, string currentClipName)
    {

        // This works only after Start has created overrideController.
        overrideController [currentClipName] = clip;
    }
}
