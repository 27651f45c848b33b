/*
 * When an object tagged "Prisoner" enters the trigger, its NavMeshAgent is disabled and the
 * animator is set to idle. The isSecondDest flag then picks one of two paths. On the first path,
 * the door's HDK_NormalDoor is opened unless it is already open, and PlayTowardRoom runs one
 * second later. That method re-enables the agent on ButcherAnim's object, plays ButcherTowardRoom
 * and switches to walking. On the second path, the Attheroom cutscene plays at once.
 */
using UnityEngine;
using CinemaDirector;

public class DoorClose : MonoBehaviour {
    public GameObject door;
    public HDK_NormalDoor DoorScript;
    public Animator ButcherAnim;
    public Cutscene ButcherTowardRoom;
    public Cutscene Attheroom;
    public bool isSecondDest;
    public bool TriggerOnce;
    // Use this for initialization
    void Start()
    {
        // Replaces any Inspector value with the first HDK_NormalDoor found in the scene.
        DoorScript = FindObjectOfType<HDK_NormalDoor>();
    }

    // Update is called once per frame
    void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Prisoner")
        {
            if (!isSecondDest)
            {

                // TriggerOnce must start true for this branch to run. It is cleared at the end, so
                // later entries do nothing here.
                if (TriggerOnce)
                {
                    print("i am here");
                    ButcherAnim.SetBool("isIdle", true);
                    ButcherAnim.SetBool("isWalk", false);
                    ButcherAnim.SetBool("isWorking", false);
                    ButcherAnim.SetBool("isTalk", false);
                    other.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                    if (!door.GetComponent<HDK_NormalDoor>().isOpen)
                    {
                        // TypeOfSafe is set before the message is sent, so PerformAction runs with
                        // the door in Open mode.
                        door.GetComponent<HDK_NormalDoor>().TypeOfSafe = SafeMode.Open;
                        door.SendMessage("PerformAction");
                    }
                    Invoke("PlayTowardRoom", 1f);
                    TriggerOnce = false;
                }
            }
            else
            {
                // The animator comes from the entering character, replacing the Inspector
                // reference. This branch has no once-only guard, so it repeats on every entry.
                ButcherAnim = other.GetComponent<Animator>();
                ButcherAnim.SetBool("isIdle", true);
                ButcherAnim.SetBool("isWalk", false);
                ButcherAnim.SetBool("isWorking", false);
                ButcherAnim.SetBool("isTalk", false);
                other.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                Attheroom.Play();

            }


        }
    }
    public void PlayTowardRoom()
    {

        ButcherAnim.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        ButcherTowardRoom.Play();
        ButcherAnim.SetBool("isIdle", false);
        ButcherAnim.SetBool("isWalk", true);
        ButcherAnim.SetBool("isWorking", false);
        ButcherAnim.SetBool("isTalk", false);
    }
}
