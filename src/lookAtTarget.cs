/*
 * Each LateUpdate, after the frame's other updates have run, turns this object toward the
 * transform found by the MainCamera tag.
 */
using UnityEngine;

public class lookAtTarget : MonoBehaviour
{
    public Transform Target;
    public bool invert;

    public bool smooth = true;
    public float damping = 6.0f;
    void Start()
    {
        Target = GameObject.FindGameObjectWithTag("MainCamera").transform;
    }
    // Update is called once per frame
    void LateUpdate()
    {
        if (Target != null)
        {
            if (smooth)
            {
                // Zeroing y limits smooth mode to turning around the vertical axis. The Slerp
                // moves a fraction of the remaining angle each frame; at 60 fps with damping 6,
                // that fraction is 6/60, or 10%.
                Vector3 lookPos = Target.position - transform.position;
                lookPos.y = 0;
                var rotation = Quaternion.LookRotation(lookPos);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                // Instant mode turns fully toward the target. invert aims at the target's mirror
                // image through this position, so the object faces directly away.
                if (!invert)
                    transform.LookAt(Target);
                else
                    transform.LookAt(2.0f * transform.position - Target.position);
            }
        }
    }
}
