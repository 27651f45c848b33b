using UnityEngine;

public class RainSound : MonoBehaviour
{
    public GameObject RainSoundSource;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Volume drops to 0.05 while the player is inside this trigger and is set to 0.25 on exit.
    /// Both levels are fixed here.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            RainSoundSource.GetComponent<AudioSource>().volume = 0.05f;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            RainSoundSource.GetComponent<AudioSource>().volume = 0.25f;
        }
    }
}
