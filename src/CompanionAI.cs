/*
 * Moves a follower that stays near the object tagged Player, using its NavMeshAgent and Animator.
 * Start caches those components and the player. Each frame, Update picks speed, animation and
 * destination from the current AiState: NormalAI follows the player by distance bands, and any
 * other state sends the agent to runPoint. While the agent is disabled, NormalAI does nothing
 * until navmeshTrue turns it back on.
 */
using UnityEngine;
using UnityEngine.AI;
public class CompanionAI : MonoBehaviour
{
    public AiState currentState;

    /// <summary>
    /// Both countdowns start at zero, so the first entry into a band acts at once. Later entries
    /// are delayed, because the nearer band reloads them: walkTime to 1 s and runTime to 1.5 s.
    /// </summary>
    float walkTime;
    float runTime;
    public float Timeleft = 5.0f;
    public int rotationSpeed = 3;
    public Transform runPoint;
    public GameObject player;
    private NavMeshAgent navmesh;
    public Transform playerTransform;
    private Animator anim;

    public enum AiState

    {
        NormalAI,

        tempAI,
    }
    void Start()
    {
        navmesh = GetComponent<NavMeshAgent>();

        player = GameObject.FindGameObjectWithTag("Player");

        anim = GetComponent<Animator>();

        playerTransform = player.transform;
    }

    public void Update()
    {
        if (currentState == AiState.NormalAI)
        {
            if (navmesh.enabled == true)
            {

                float Mdist = Vector3.Distance(player.transform.position, transform.position);

                {
                    // The bands by distance are: beyond 12, wait and face the player; 7 to 12,
                    // run; 2 to 7, walk; under 2, stop. A distance of exactly 12, 7, 2 or 0
                    // matches no branch, so the previous frame's speed and animation stay.
                    if (Mdist > 12f)
                    {

                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);

                        anim.Play("Idle");
                        navmesh.speed = 0f;

                        GetComponent<bl_Hud>().Show();

                    }
                    else if (Mdist < 12f && Mdist > 7f)
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);

                        runTime -= Time.deltaTime;
                        if (runTime <= 0f)

                        {
                            navmesh.SetDestination(player.transform.position);
                            navmesh.speed = 3.5f;
                            anim.Play("Run");
                            GetComponent<bl_Hud>().Hide();
                        }
                    }
                    else if (Mdist < 7f && Mdist > 2f)
                    {
                        walkTime -= Time.deltaTime;
                        if (walkTime <= 0f)

                        {
                            navmesh.SetDestination(player.transform.position);
                            navmesh.speed = 1.5f;

                            anim.Play("RifleWalk");
                            // Reloaded here so that, if the player pulls away into the 7–12 band,
                            // the follower keeps walking for 1.5 s before it breaks into a run.
                            runTime = 1.5f;
                            GetComponent<bl_Hud>().Hide();
                        }

                    }
                    else if (Mdist < 2f && Mdist > 0f)
                    {
                        anim.Play("Idle");
                        navmesh.speed = 0f;
                        walkTime = 1f;
                        GetComponent<bl_Hud>().Hide();

                    }
                }
            }
        }
        else
        {
            navmesh.destination = runPoint.position;
            if (navmesh.remainingDistance <= 1)
            {
                anim.Play("Idle");
                navmesh.speed = 0;

            }
            else
            {
                navmesh.speed = 3.5f;
                anim.Play("Run");
            }


        }


    }
    public void navmeshTrue()
    {

        navmesh.enabled = true;
    }
}
