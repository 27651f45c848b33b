using UnityEngine;

public class tabletrigger : MonoBehaviour
{
    public GameObject table;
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
        if (other.gameObject.tag == "Player")
        {
            // Deactivating the trigger afterwards makes the animation play once.
            table.GetComponent<Animator>().Play("vibratingtable");
            gameObject.SetActive(false);
        }
    }
}
