/*
 * Marks a trigger zone as standing for one or more doors, keys, items or bombs through
 * per-instance flags set in the Inspector. While a collider tagged "Player" is inside the zone,
 * the matching static flags are true. Because the static flags are shared by every instance and
 * readable from anywhere, other scripts can check them without holding a reference to the trigger.
 * OnTriggerEnter sets the flags and OnTriggerExit clears them, so an unlock lasts only while the
 * player stays inside.
 */
using UnityEngine;


public class BoolCheckTrigger : MonoBehaviour
{
    /// <summary>
    /// Each instance bool selects which static flag this trigger drives, and several can be checked
    /// on one object at once.
    /// </summary>
    public bool mainDorKey;
    /// <summary>
    /// Static, so one value is shared by all BoolCheckTrigger objects in the scene rather than held
    /// per trigger.
    /// </summary>
    public static bool mainDorKeyUnlock;

    public bool UpperDorKey;
    public static bool UpperDorKeyUnlock;

    public bool GarageDorKey;
    public static bool GarageDorKeyUnlock;

    public bool BackDorKey;
    public static bool BackDorKeyUnlock;


    public bool Lighterr;
    public static bool LighterrUnlock;

    

    public bool waterBottle;
    public static bool waterBottleUnlock;

    public bool  Jack;
    public static bool JackUnlock;

    public bool Tyre;
    public static bool TyreUnlock;







    public bool Bomb1;
    public static bool Bomb1Unlock;

    public bool Bomb2;
    public static bool Bomb2Unlock;

    public bool Bomb3;
    public static bool Bomb3Unlock;

    public bool Bomb4;
    public static bool Bomb4Unlock;
    public bool Necklace;
    public static bool NecklacUnlock;

     /// <summary>
     /// Every instance resets all static flags here, not only the ones it drives, so a trigger
     /// whose Start runs later also clears flags another trigger set earlier.
     /// </summary>
     void Start()
    {
        mainDorKeyUnlock = false;
        UpperDorKeyUnlock = false;
        GarageDorKeyUnlock = false;
        BackDorKeyUnlock = false;
        JackUnlock = false;
        TyreUnlock = false;
        waterBottleUnlock = false;
        LighterrUnlock = false;
        Bomb1Unlock = false;
        Bomb2Unlock = false;
        Bomb3Unlock = false;
        Bomb4Unlock = false;
        NecklacUnlock = false;
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Checks each instance flag in turn and sets its static partner, so a trigger with both Jack
    /// and Tyre checked sets JackUnlock and TyreUnlock to true on a single entry.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
       
        
        // Colliders with any other tag are ignored, so only the player can change the flags.
        if (other.gameObject.tag == "Player")
        {


            if (mainDorKey)
            {
                mainDorKeyUnlock = true;
            }

            if (UpperDorKey)
            {
                UpperDorKeyUnlock = true;
            }

            if (GarageDorKey)
            {
                GarageDorKeyUnlock = true;
            }

             if (BackDorKey)
            {
                BackDorKeyUnlock = true;
            }

             if (waterBottle)
            {
                waterBottleUnlock = true;
            }

             if (Jack)
            {
                JackUnlock = true;
            }

             if (Tyre)
            {
                TyreUnlock = true;
            }

            if (Lighterr)
            {
                LighterrUnlock = true;
                // String concatenation turns the bool into text, so this logs "doneTrue".
                print("done" + LighterrUnlock);
            }
            

            if (Necklace)
            {
                NecklacUnlock = true;
                print("done" + NecklacUnlock);
            }




































             if (Bomb1)
            {
                Bomb1Unlock = true;
            }

             if (Bomb2)
            {
                Bomb2Unlock = true;
            }


             if (Bomb3)
            {
                Bomb3Unlock = true;
            }

             if (Bomb4)
            {
                Bomb4Unlock = true;
            }

        }
    }

    /// <summary>
    /// Mirrors OnTriggerEnter and sets the same static flags back to false, which means an item
    /// stays unlocked only while the player is inside the zone.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (mainDorKey)
            {
                mainDorKeyUnlock = false;
            }


            if (UpperDorKey)
            {
                UpperDorKeyUnlock = false;
            }

            if (GarageDorKey)
            {
                GarageDorKeyUnlock = false;
            }

            if (BackDorKey)
            {
                BackDorKeyUnlock = false;
            }

            if (waterBottle)
            {
                waterBottleUnlock = false;
            }

            if (Jack)
            {
                JackUnlock = false;
            }

            if (Tyre)
            {
                TyreUnlock = false;
            }

            if (Lighterr)
            {
                LighterrUnlock = false;
                print("UNdone" + LighterrUnlock);
            }


            if (Necklace)
            {
                NecklacUnlock = false;

                print("done" + NecklacUnlock);
            }



















            if (Bomb1)
            {
                Bomb1Unlock = false;
            }


            if (Bomb2)
            {
                Bomb2Unlock = false;
            }


            if (Bomb3)
            {
                Bomb3Unlock = false;
            }

            if (Bomb4)
            {
                Bomb4Unlock = false;
            }
        }

    }
}
