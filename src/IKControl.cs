/*
 * In each IK pass while ikActive is on, points the head at lookObj and pulls the right hand to
 * rightHandObj, both with full weight. Either target may be null and is then skipped. Turning
 * ikActive off drops the weights to zero.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class IKControl : MonoBehaviour
{

    protected Animator animator;
    public bool ikActive;
    public Transform rightHandObj;
    public Transform lookObj;

    void Start()
    {
        animator = GetComponent<Animator>();
    }



    void OnAnimatorIK()
    {
        // animator is set in Start, so an IK pass before then is skipped.
        if (animator)
        {
            if (ikActive)
            {
                if (lookObj != null)
                {
                    animator.SetLookAtWeight(1);
                    animator.SetLookAtPosition(lookObj.position);
                }

                if (rightHandObj != null)
                {
                    // Only the right hand's position is set.
                    animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
                    animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1);
                    animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandObj.position);
                }


            }
            else
            {
                // Turning off clears the right hand and the look weight.
                animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0);
                animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0);
                animator.SetLookAtWeight(0);
            }
        }
    }
}
