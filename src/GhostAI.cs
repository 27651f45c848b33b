/*
 * Moves a NavMesh ghost in one of two modes chosen by currentState. In NormalAI, and only while
 * the agent is enabled, the ghost stands still and turns toward the player when the player is more
 * than 7 units away. Once the player comes within 5 units it walks through WalkPoints in order. In
 * any other state it runs to runPoint, switching between the Run and Idle animations.
 */
using UnityEngine;
using UnityEngine.AI;

public class GhostAI : MonoBehaviour
{
    public AiState currentState;
    float walkTime;
    float runTime;
    public Transform runPoint;
    public GameObject player;
    NavMeshAgent navmesh;
    public Transform[] WalkPoints;
    /// <summary>
    /// Index of the next WalkPoints entry. It only grows, so each point is visited once and the
    /// walk ends after the last one.
    /// </summary>
    int WalkDestinationPoints;
    /// <summary>
    /// Set once the player is within 5 units so the walk goes on at 5 to 7 units. It is cleared
    /// only beyond 7.
    /// </summary>
    bool ShouldMove;
    public Transform playerTransform;
    Animator anim;
    public float Timeleft = 5f;
    public int rotationSpeed = 3;

    void Start()
    {
        navmesh = GetComponent<NavMeshAgent>();
        player = GameObject.FindGameObjectWithTag("Player");
        anim = transform.GetComponentInChildren<Animator>();
        playerTransform = player.transform;
    }
    public void Update()
    {
        if (currentState == AiState.NormalAI)
        {
            if (navmesh.enabled)
            {
                float distance = Vector3.Distance(player.transform.position, transform.position);
                // Example: at 6 units with ShouldMove false, neither branch runs and the speed
                // stays as last set, which is 0 if the player came from farther away.
                if (distance > 7f)
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
                    navmesh.speed = 0f;
                    ShouldMove = false;
                }
                else if (distance < 5f || ShouldMove)
                {
                    print("ShouldMove");
                    ShouldMove = true;
                    navmesh.speed = 2f;
                    if (navmesh.remainingDistance < 1f)
                    {
                        GoToNextWalkingPoint();
                    }
                }
            }
        }
        else
        {
            // The destination is set again every frame, so a moving runPoint is followed.
            navmesh.destination = runPoint.position;
            // Within 1 unit the ghost stops and idles. Otherwise it runs at 3.5, faster than the
            // walking speed of 2.
            if (navmesh.remainingDistance <= 1f)
            {
                anim.Play("Idle");
                navmesh.speed = 0f;
            }
            else
            {
                navmesh.speed = 3.5f;
                anim.Play("Run");
            }
        }
    }
    public void GoToNextWalkingPoint()
    {
        if (WalkPoints.Length == 0)
        {
            return;
        }
        if (WalkDestinationPoints < WalkPoints.Length)
        {
            navmesh.destination = WalkPoints[WalkDestinationPoints].position;
            WalkDestinationPoints++;
        }
    }
    public void navmeshTrue()
    {
        navmesh.enabled = true;
    }
    public enum AiState
    {
        NormalAI = 0,
        tempAI = 1
    }
}
