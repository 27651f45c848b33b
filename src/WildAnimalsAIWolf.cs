/*
 * Drives a wolf enemy on a NavMeshAgent: each frame it chooses between patrolling waypoints,
 * chasing the player and attacking, and sets the matching Animator bools. Awake caches the agent,
 * animator, audio source and the Player-tagged object, so a tagged player must exist when the wolf
 * wakes. Damage switches to a five-second chase with a wider range, and Die disables the agent,
 * which halts the Update logic; OnEnable restores the agent and the collider. EndAttack applies
 * the bite, and the sound methods play audio when called from outside.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityStandardAssets.Characters.FirstPerson;
using CinemaDirector;

public class WildAnimalsAIWolf : MonoBehaviour
{
    /// <summary>
    /// Start fills this by searching the scene, replacing any inspector value.
    /// </summary>
    public HDK_RaycastManager raycastManager;
    public CinemaDirector.Cutscene killedZombie;
    public bool isLevel2;
    public AudioSource Chase;
    public bool IfChase;
    /// <summary>
    /// Agent speed while chasing; patrol uses a fixed 0.7 instead.
    /// </summary>
    public float NavSpeed;
    /// <summary>
    /// Delay before a chase step begins; each attack frame resets it to 0.5, so the wolf waits half
    /// a second before chasing once the player steps out of reach.
    /// </summary>
    public float AttackTime;
    public bool IsMissionAnimal;
    public bool hasKey;
    public int CurrentHealth;
    public float AttackDamage;

    public Text text;

    public GameObject player;

    NavMeshAgent navmesh;

    private bool getshot;
    public Transform[] WalkPoints;
    /// <summary>
    /// Patrol runs only while this is true; the pursuit block clears it every frame and sets it
    /// again only when the player is beyond DetectionDistance.
    /// </summary>
    private bool startwalk = true;
    public Transform playerTransform;
    /// <summary>
    /// Seconds to idle at a waypoint before moving on; reset to 5 after each wait.
    /// </summary>
    public float Timeleft = 5f;

    /// <summary>
    /// Index of the next waypoint, wrapped by GoToNextWalkingPoint.
    /// </summary>
    private int WalkDestinationPoints = 0;

    /// <summary>
    /// Used as the Slerp factor per second: at 60 fps each frame turns 3/60 = 0.05 of the remaining
    /// angle toward the player.
    /// </summary>
    private int rotationSpeed = 3;

    private bool checkOnce = true;

    private bool temp = true;
    /// <summary>
    /// Set by Damage; while true Update uses the shot chase, which reaches up to 100 units instead
    /// of DetectionDistance.
    /// </summary>
    private bool RunOnShot = false;
    private int num = 0;
    Animator anim;

    public float xpOnDeath;

    public float DetectionDistance = 10;

    public AudioClip wolfHowlSound;
    public AudioClip[] wolfGrowlSound;
    private AudioSource aud;

    private int state = 0;

    public UnityEvent OnDeath;

    public Image healthBar;
    public float MaxHealth;
    public GameObject HealthCanvas;

    private void Awake()
    {
        navmesh = GetComponent<NavMeshAgent>();

        aud = GetComponent<AudioSource>();

        player = GameObject.FindGameObjectWithTag("Player");

        anim = GetComponent<Animator>();

        playerTransform = player.transform;

    }

    void Start ()
    {

        raycastManager = FindObjectOfType<HDK_RaycastManager>();

    }

    /// <summary>
    /// Undoes what Die turns off, so a deactivated wolf can be activated again; it runs after
    /// Awake, so navmesh is already cached.
    /// </summary>
    void OnEnable ()
    {
        navmesh.enabled = true;
        this.gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = true;
    }

    // Update is called once per frame
    public void Update()
    {
        // CurrentHealth is an int but MaxHealth is a float, so this is float division: 30 of 100
        // gives 0.3. It runs before the agent check, so the bar still updates after death.
        healthBar.fillAmount = CurrentHealth / MaxHealth;

        // Die disables the agent, so a dead wolf skips all movement and animation logic below.
        if (!navmesh.enabled)
        {
            return;
        }

        float distance = Vector3.Distance(player.transform.position, transform.position);

        if (distance <= 50)
        {
            Invoke("gunfiredfalse", 5f);
        }

        // Shot chase: between 1.7 and 100 units the wolf chases, and under 1.7 it attacks.
        if (RunOnShot)
        {
            // running state
            if (!getshot)
            {
                if (distance < 100 && distance > 1.7f)
                {
                    if (IfChase && !Chase.isPlaying)
                    {
                        Chase.Play();
                    }
                    AttackTime -= Time.deltaTime;
                    if (AttackTime <= 0)
                    {
                        navmesh.SetDestination(player.transform.position);
                        navmesh.speed = NavSpeed;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);

                        anim.SetBool("isIdle", false);
                        anim.SetBool("isWalk", false);
                        anim.SetBool("isRun", true);
                        anim.SetBool("isAttack", false);
                        anim.SetBool("isGetHit", false);
                    }
                }
                // attacking the player
                else if (distance < 1.7f)
                {
                    if (IfChase && !Chase.isPlaying)
                    {
                        Chase.Play();
                    }

                    // For attack;
                    navmesh.speed = 0;
                    AttackTime = 0.5f;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
                    anim.SetBool("isIdle", false);
                    anim.SetBool("isWalk", false);
                    anim.SetBool("isRun", false);
                    anim.SetBool("isAttack", true);
                    anim.SetBool("isGetHit", false);
                }
            }
        }

        else
        {
            // walkin state
            if (startwalk) // This will control walking animation.
            {
                // While waiting, Timeleft counts down from 5; at zero the speed returns to 0.7,
                // the timer resets and the next waypoint becomes the destination.
                if (navmesh.remainingDistance < 5) // wait once within 5 units of the waypoint
                {
                    navmesh.autoBraking = true;
                    // For walk wait
                    anim.SetBool("isIdle", true);
                    anim.SetBool("isWalk", false);
                    anim.SetBool("isRun", false);
                    anim.SetBool("isAttack", false);
                    anim.SetBool("isGetHit", false);
                    navmesh.speed = 0;
                    // This is decresement for timeleft to start/restart walking. This timeleft is start value from beginning so stay 5sec at waypoint and walk then. It cares also IdleState.
                    Timeleft -= Time.deltaTime;

                    if (Timeleft <= 0)
                    {
                        
                        navmesh.speed = 0.7f;

                        checkOnce = true;

                        navmesh.autoBraking = false;
                        print("WAlk" + gameObject.name);

                        // For timeleft
                        Timeleft = 5f;
                        // here they go back and start walking and enemy start walking animation.
                        navmesh.speed = 0.7f;
                        GoToNextWalkingPoint();
                    }
                }

                else // this process will work while walking 
                {
                    navmesh.speed = 0.7f;

                    // for walking
                    anim.SetBool("isIdle", false);
                    anim.SetBool("isWalk", true);
                    anim.SetBool("isRun", false);
                    anim.SetBool("isAttack", false);
                    anim.SetBool("isGetHit", false);
                }
            }

            // pursuit state
            if (!getshot)
            {
                // Patrol runs in the next frame only if the player was out of range in this one.
                // Example: on the first detected frame patrol has already set walking, and while
                // AttackTime is above zero nothing else changes the animator, so the walk
                // animation holds until the countdown ends and run takes over.
                startwalk = false;
				if (distance < DetectionDistance && distance > 1.7f)
				{
					if (IfChase && !Chase.isPlaying)
					{
						Chase.Play ();
					}
					AttackTime -= Time.deltaTime;
					if (AttackTime <= 0)
					{
						navmesh.SetDestination (player.transform.position);
						navmesh.speed = NavSpeed;
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
						anim.SetBool ("isIdle", false);
						anim.SetBool ("isWalk", false);
						anim.SetBool ("isRun", true);
						anim.SetBool ("isAttack", false);
						anim.SetBool ("isGetHit", false);
					}
				}
				else if (distance < 1.7f)
				{
					if (IfChase && !Chase.isPlaying)
					{
						Chase.Play ();
					}

					// For attack;
					navmesh.speed = 0;
					AttackTime = 0.5f;
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
					anim.SetBool ("isIdle", false);
					anim.SetBool ("isWalk", false);
					anim.SetBool ("isRun", false);
					anim.SetBool ("isAttack", true);
					anim.SetBool ("isGetHit", false);
				}
                else
                {
                    startwalk = true;
                }
            }
        }
    }

    // Going to next enemy target which was defined by its transforms
    public void GoToNextWalkingPoint()
    {
        // With no waypoints the destination is left unchanged.
        if (WalkPoints.Length == 0)
        {
            return;
        }
        navmesh.destination = WalkPoints[WalkDestinationPoints].position;

        // Wraps the index: with three points the destinations cycle 0, 1, 2, 0.
        WalkDestinationPoints = (WalkDestinationPoints + 1) % WalkPoints.Length;
    }
    private void gunfiredfalse()
    {
        
    }

    public void Damage(int damage)
    {
        // The guard keeps a dead wolf from taking damage or calling Die a second time.
        if(CurrentHealth > 0)
        {
            CurrentHealth -= damage;
            startwalk = false;
            RunOnShot = true;
            // Each hit schedules its own reset, and the earliest one wins: hits at 0 s and 4 s
            // still end the shot chase at 5 s.
            Invoke("runOnShotFalse", 5);
            if (CurrentHealth <= 0)
            {
                Die();
            }
        }

    }

    public void navmeshTrue()
    {
        navmesh.enabled = true;
    }
    private void runOnShotFalse()
    {
        RunOnShot = false;
    }

    public void Die()
    {
        OnDeath.Invoke();

        // With the agent off, Update returns early, freezing the AI until OnEnable or navmeshTrue
        // turns it back on.
        navmesh.enabled = false;
        // disable animations
        anim.SetBool("isIdle", false);
        anim.SetBool("isWalk", false);
        anim.SetBool("isRun", false);
        anim.SetBool("isAttack", false);

        anim.SetBool("isDeath", true);
        // Turns off the first child's collider, the same one OnEnable turns back on.
        this.gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = false;
    }

    private void getshotFalse()
    {
        getshot = false;
    }

    private void Deactivate()
    {
        // If the object is activated again, OnEnable re-enables the agent and the collider.
        this.gameObject.SetActive(false);
    }

    public void playHowlSound()
    {
        aud.volume = 1f;
        aud.PlayOneShot(wolfHowlSound);
    }

    public void playGrowlSound()
    {
        aud.volume = 1f;
        // Skips the growl while the source is already playing; Random.Range with ints excludes the
        // upper bound, so every clip can be picked, and the array needs at least one clip.
        if (!aud.isPlaying)
            aud.PlayOneShot(wolfGrowlSound[Random.Range(0, wolfGrowlSound.Length)]);
    }

    public void EndAttack()
    {
        float distance = Vector3.Distance(player.transform.position, transform.position);
        // Distance is checked again when the attack ends, so a player more than 2 units away by
        // then takes no damage; 2 leaves some margin over the 1.7 attack range.
        if (distance < 2){
            // Needs an HDK_PlayerHealth component on the player object.
            player.GetComponent<HDK_PlayerHealth>().TakeDamage(AttackDamage);
        }
    }
}
