/*
 * When an object tagged "Player" enters the trigger, TrunkTrigger is activated and the "TrunkOpen"
 * state plays on Trunk's Animator. Nothing limits this to one entry.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class DoorTrigger : MonoBehaviour {
    public HDK_RaycastManager CastManager;
    public GameObject SlotGlow;
    public GameObject InventoryGlow;
    public GameObject TrunkTrigger;
    public GameObject Trunk;
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            Debug.Log("i AM Player");
            print("i AM Player");
            TrunkTrigger.SetActive(true);
            Trunk.GetComponent<Animator>().Play("TrunkOpen");
        }
    }
}
