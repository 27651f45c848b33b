/*
 * When the player enters, sets the player's camera shake to 0.03 and remembers the player. Five
 * seconds later it stops the shake, deactivates every objective in the raycast manager's list, and
 * then activates element 10.
 */
using UnityEngine;

public class ghostshake : MonoBehaviour
{
    public UnityStandardAssets.Characters.FirstPerson.HDK_RaycastManager raycastManager;
    GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            other.GetComponent<HDK_CameraShake>().shake = 0.03f;
            // The delayed call gets no collider, so the player is kept here; Invoke finds the
            // method by the name "shake".
            player = other.gameObject;
            Invoke("shake", 5);
        }
    }
    void shake()
    {
        player.GetComponent<HDK_CameraShake>().shake = 0;
        foreach (GameObject objectives in raycastManager.objective)
        {
            objectives.SetActive(false);
        }
        raycastManager.objective[10].SetActive(true);
    }
}
