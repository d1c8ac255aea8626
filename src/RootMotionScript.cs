/*
 * Moves the object along world z at the Animator's Running float, in units per second, instead of
 * applying the clips' root motion.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]

public class RootMotionScript : MonoBehaviour
{
    void OnAnimatorMove()
    {
        Animator animator = GetComponent<Animator>();
        if (animator)
        {
            Vector3 newPosition = transform.position;
            newPosition.z += animator.GetFloat("Running") * Time.deltaTime;
            transform.position = newPosition;
        }
    }
}
