/*
 * Holds an Animator frozen at a chosen normalized time of the "CameraPlayerV" state, so the clip
 * works as a pose set from outside.
 */
using UnityEngine;

public class PlayerCameraOld : MonoBehaviour
{
    // variables
    public Transform target;
    private Animator animator;
    // MonoBehaviours
    void Start()
    {
        animator = GetComponent<Animator>();

        // Start begins halfway, at time 0.5; speed zero keeps the pose from playing on.
        animator.Play("CameraPlayerV", -1, 0.5f);
        animator.speed = 0;
    }

    void Update()
    {

    }
    // my code
    public void AnimTime(float animTime)
    {
        animator.Play("CameraPlayerV", -1, animTime);
        animator.speed = 0;
    }
    
}
