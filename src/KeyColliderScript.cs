/*
 * Plays a prisoner cutscene the first time the player enters this trigger. Once the first cell key
 * object is destroyed, it plays a follow-up cutscene and skips the first one. Two flags set in
 * Start keep each cutscene to a single play.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class KeyColliderScript : MonoBehaviour

{
    public HDK_RaycastManager raycastManager;
    public CinemaDirector.Cutscene PrisonerWithKey;
    public CinemaDirector.Cutscene AfterCellKey;

    public float time = 20f;
    public GameObject Gaurd;
    public GameObject FirstCellKey;
    public GameObject FirstCellKeyFlash;
    public GameObject LevelUpTrigger;
    /// <summary>
    /// Cleared after the prisoner cutscene plays; PlayScene2 is cleared after the follow-up.
    /// </summary>
    bool PlayScene;
    bool PlayScene2;
    public GameObject cutSceneTrigger;

    void Start()
    {
        PlayScene = true;
        PlayScene2 = true;
        // Found at start, replacing any value set in the inspector.
        raycastManager = FindObjectOfType<HDK_RaycastManager>();
        LevelUpTrigger.GetComponent<bl_Hud>().Hide();
    }

    void Update()

    {
        // Destroying FirstCellKey triggers the follow-up cutscene once and skips the first one.
        if (FirstCellKey == null && PlayScene2 == true)
            {
            AfterCellKey.Play();
            PrisonerWithKey.Skip();
            PlayScene2 = false;
        }
    }

void OnTriggerEnter(Collider other)
    {
        // Matches by tag, so any collider tagged Player starts the sequence.
        if (other.gameObject.tag == "Player")
        {
            cutSceneTrigger.SetActive(true);
            if (LevelUpTrigger != null)
            {
                Gaurd.GetComponent<bl_Hud>().Hide();
                
            }
            // The prisoner cutscene plays only on the first entry; cutSceneTrigger is activated on
            // every entry.
            if (PlayScene == true)
            {

                PrisonerWithKey.Play();
                PlayScene = false;
            }

        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            

        }
    }

   
    }
