/*
 * Drives an enemy that patrols waypoints, chases and punches the player, reacts to hits and, on
 * death, updates the objective list. Awake caches the agent, animator, audio source and the object
 * tagged Player. OnEnable turns the agent and the first child's collider back on, undoing Die.
 * Update acts only while the agent is enabled; Damage and Die switch it off, and navmeshTrue or
 * OnEnable switch it on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class GaurdController : MonoBehaviour
{
    public GameObject UpperRoomKey;
    public GameObject ZombieCorridor;
    public GameObject ZombieLivingRoom;
    public HDK_RaycastManager raycastManager;
    public CinemaDirector.Cutscene killedZombie;
    /// <summary>
    /// Counts down before each chase step. Each punch resets it to 0.5 s, so after the player steps
    /// out of reach the guard waits half a second before chasing again.
    /// </summary>
    public float AttackTime;
    public bool IsMissionAnimal;
    public bool hasKey;
    /// <summary>
    /// Seconds the guard idles at a reached waypoint before it heads to the next one; it is reset
    /// to 5 after each wait.
    /// </summary>
    public float Timeleft = 5.0f;
    private bool startwalk = true;
    public int CurrentHealth;
    public float AttackDamage;
    public Text text;
    public float DetectionDistance = 10;
    public GameObject player;
    private UnityEngine.AI.NavMeshAgent navmesh;
    private bool getshot;
    private bool checkOnce = true;
    bool temp = true;
    public Transform[] WalkPoints;
    public Transform playerTransform;
    int WalkDestinationPoints = 0;
    bool RunOnShot=false;
    int rotationSpeed = 3;
    int num;
    Animator anim;
    public float xpOnDeath;
    public Image healthBar;

    public AudioClip wolfHowlSound;
    public AudioClip[] wolfGrowlSound;

    AudioSource aud;

    int state;

    void Awake()
    {
        navmesh = GetComponent<UnityEngine.AI.NavMeshAgent>();
        aud = GetComponent<AudioSource>();
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        playerTransform = player.transform;
    }

    void Start()
    {
        raycastManager = FindObjectOfType<HDK_RaycastManager>();
    }

    void OnEnable()
    {
        navmesh.enabled = true;
        gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = true;
    }

    public void Update()
    {
        

        if (navmesh.enabled == true)
        {
           

            float Mdist = Vector3.Distance(player.transform.position, transform.position);
            if(Mdist<=50)
            {
                Invoke("gunfiredfalse", 5f);
            }
            // Damage sets RunOnShot and also disables the agent. So this branch only acts after
            // navmeshTrue re-enables the agent, and before runOnShotFalse clears the flag. Here
            // the guard chases from up to 100 units instead of DetectionDistance. Between 1.7 and
            // 2 units neither branch runs, so the last action continues.
            if (RunOnShot == true)
            {
                if (getshot == false)
                {
                    print("shotrun");
                    if (Mdist < 100 && Mdist > 2)
                    {
                        AttackTime -= Time.deltaTime;
                        if (AttackTime <= 0)

                        {

                            navmesh.SetDestination(player.transform.position);
                            navmesh.speed = 2f;
                            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
                            anim.Play("RifleRun");

                        }

                    }
                    else if (Mdist < 1.7f)
                    {
                        print("1");
                        print(Mdist);
                        navmesh.speed = 0;
                        AttackTime = .5f;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);

                        anim.Play("riflePunch");
                    }



                }
            }
            else
            {

                // The detection block below clears startwalk every frame and sets it again only
                // when the player is out of range, so patrolling resumes the frame after the
                // player is lost.
                if (startwalk == true)
                {
                    // A waypoint counts as reached within 5 units, and the guard then idles until
                    // Timeleft runs out. For example, at 60 fps Timeleft falls by about 0.0167 per
                    // frame, so the wait lasts about 300 frames.
                    if (navmesh.remainingDistance < 5)
                    {
                        navmesh.autoBraking = true;
                        anim.Play("RifleIdle");
                        navmesh.speed = 0;

                        Timeleft -= Time.deltaTime;
                        if (Timeleft <= 0)
                        {
                            navmesh.speed = .7f;
                            checkOnce = true;
                            navmesh.autoBraking = false;
                            print("WAlk" + gameObject.name);
                            Timeleft = 5;
                            navmesh.speed = .7f;

                            GoToNextWalkingPoint();
                        }
                    }
                    else
                    {


                        navmesh.speed = .7f;
                        anim.Play("RifleWalk");
                    }
                }
                if (getshot == false)
                {
                    startwalk = false;
                    if (Mdist < DetectionDistance && Mdist > 1.7)
                    {
                        AttackTime -= Time.deltaTime;
                        if (AttackTime <= 0)
                        {
                            navmesh.SetDestination(player.transform.position);
                            navmesh.speed = 2f;
                            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
                            anim.Play("RifleRun");
                        }

                    }
                    else if (Mdist < 1.7)
                    {

                        navmesh.speed = 0;
                        AttackTime = .5f;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);

                        anim.Play("riflePunch");
                    }
                    else
                    {

                        startwalk = true;

                    }
                }

            }
        }
    }

    /// <summary>
    /// Sends the agent to the current waypoint and advances the index cyclically; with three points
    /// the order is 0, 1, 2, 0. An empty array leaves the destination unchanged.
    /// </summary>
    public void GoToNextWalkingPoint()
    {
        if (WalkPoints.Length == 0)
        {

            return;
        }
        
        navmesh.destination = WalkPoints[WalkDestinationPoints].position;
      
        WalkDestinationPoints = (WalkDestinationPoints + 1) % WalkPoints.Length;
    }
    void gunfiredfalse()
    {
    
    }
    public void Damage(int damage)
    {
        // The health check makes hits on a dead guard do nothing, so the death effects below run
        // once. For example, 100 health and two hits of 60 give 40 and then -20, which calls Die;
        // a third hit is ignored.
        if (CurrentHealth > 0)
        {
            CurrentHealth -= damage;

           

            startwalk = false;
            RunOnShot = true;
            navmesh.enabled = false;
            anim.Play("GetHit");
            // Each hit schedules its own reset, so RunOnShot is cleared five seconds after the
            // earliest pending hit, even if later hits followed.
            Invoke("runOnShotFalse", 5f);

            if (CurrentHealth <= 0)
                {
                Die();

                if (hasKey == true)

                {
                    Invoke("keyenable", 3f);

                    killedZombie.Play();



                }
                // When a guard with ZombieCorridor set is killed, every objective is hidden and
                // entry 14 is shown, so objective must hold at least 15 entries.
                if (ZombieCorridor != null)
                {
                    ZombieCorridor.GetComponent<CapsuleCollider>().enabled = false;
                    foreach (GameObject obj in raycastManager.objective)
                    {
                        obj.SetActive(false);

                    }
                    raycastManager.objective[14].SetActive(true);




                }

            }

        }
    }

    public void navmeshTrue()
    {

        navmesh.enabled = true;
    }

    void runOnShotFalse()
    {
        RunOnShot = false;
    }

    public void Die()
    {

        navmesh.enabled = false;
        anim.Play("Death");


        gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = false;
    }
    void getshotFalse()
    {
        getshot = false;

    }

    void Deactivate ()
    {
        gameObject.SetActive(false);
    }

    public void playHowlSound()
    {
        aud.volume = 1;
        aud.PlayOneShot(wolfHowlSound);
    }

    public void playGrowlSound()
    {
        // A new growl starts only when the source is silent, so repeated calls don't stack.
        // Random.Range with integer bounds excludes the upper bound, so every clip index is valid.
        aud.volume = 1;
        if (!aud.isPlaying)
        {
            aud.PlayOneShot(wolfGrowlSound[Random.Range(0, wolfGrowlSound.Length)]);
        }
    }

    public void EndAttack()
    {
        // The hit lands only if the player is under 2 units away when this runs, slightly beyond
        // the 1.7 units at which the punch starts.
        float Mdist = Vector3.Distance(player.transform.position, transform.position);

        if (Mdist < 2)
        {
            player.GetComponent<HDK_PlayerHealth>().TakeDamage(1000);
        }
    }

    /// <summary>
    /// Runs three seconds after a key-holding guard dies. The key object is optional, and objective
    /// must hold at least 19 entries for index 18 to exist.
    /// </summary>
    public void keyenable()

    {
        if (UpperRoomKey != null)
        {
            UpperRoomKey.SetActive(true);



        }

        foreach (GameObject obj in raycastManager.objective)
        {
            obj.SetActive(false);

        }
        raycastManager.objective[18].SetActive(true);


    }
}
