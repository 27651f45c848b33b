/*
 * Records, in static flags shared by every instance, whether the player stands inside a key or
 * door-opener trigger. On enter, each instance sets the flags for the roles it is ticked for, and
 * on exit it clears them. Start resets all three flags, because statics outlive a scene reload.
 */
using UnityEngine;


public class ObjectCheckBool : MonoBehaviour
{
    public bool FirstDoorKey;
    public static bool FirstKeyPick;
    public bool SecondKey;
    public static bool SecondKeyPick;
    public bool DoorOpener;
    public static bool DoorOpenerPick;
    // Use this for initialization
    void Start ()
    {
        FirstKeyPick = false;
        SecondKeyPick = false;
        DoorOpenerPick = false;
    
    }

    // Update is called once per frame
    void Update ()
    {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")

        {

            if (FirstDoorKey == true)

            {

                FirstKeyPick = true;

            }
            if (SecondKey == true)

            {

                SecondKeyPick = true;

            }

            if (DoorOpener == true)

            {

                DoorOpenerPick = true;

            }

        }

    }
    /// <summary>
    /// Exit clears the flag even if the player is still inside another instance with the same role.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (FirstDoorKey == true)
            {

                FirstKeyPick = false;

            }
            if (SecondKey == true)
            {

                SecondKeyPick = false;

            }

            if (DoorOpener == true)
            {

                DoorOpenerPick = false;

            }


        }

    }
}
