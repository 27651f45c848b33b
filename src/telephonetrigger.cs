using UnityEngine;

public class telephonetrigger : MonoBehaviour
{
    public GameObject TelephoneSource;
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
            print("i m telephone trigger");
            // Both the telephone source and this trigger switch off, so this fires once.
            TelephoneSource.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
