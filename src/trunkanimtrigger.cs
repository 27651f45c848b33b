using UnityEngine;

public class trunkanimtrigger : MonoBehaviour
{

    public GameObject trunk;
    public AudioSource TrunkShut;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            trunk.GetComponent<Animator>().Play("TrunkShut");
            TrunkShut.Play();
            // The collider is switched off as well as the object, so this fires once.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.SetActive(false);
        }

        
    }
}
