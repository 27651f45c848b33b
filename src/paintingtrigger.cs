using UnityEngine;

public class paintingtrigger : MonoBehaviour
{
    public GameObject painting;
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
            painting.GetComponent<Animator>().Play("painting");
            gameObject.SetActive(false);
        }
    }
}
