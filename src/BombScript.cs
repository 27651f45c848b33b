using UnityEngine;

public class BombScript : MonoBehaviour
{
    /// <summary>
    /// Static, so the count is shared across all instances and survives this object being disabled;
    /// Start clears it, as statics outlive a scene reload.
    /// </summary>
    public static int bombCount;
    public GameObject DetonateButton;
    public GameObject ExplosionParticle;
    public GameObject[] genrators;
    bool detonate;
    public Material genmaterial;
    public GameObject LaserDoor;
    public GameObject[] c4Bombs;
    // Use this for initialization
    void Start ()
    {
        bombCount = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void BombIncrement()
    {
        bombCount++;

        // The button appears on the third increment, when the count reaches 3.
        if (bombCount > 2)
        {
            DetonateButton.SetActive(true);

        }
    }

    public void Detonate ()
    {

        ExplosionParticle.SetActive(true);

        for (int p = 0; p < genrators.Length; p++)
        {
            genrators[p].GetComponent<MeshRenderer>().material = genmaterial;
        }

        for (int u = 0; u < c4Bombs.Length; u++)

        {

            c4Bombs[u].SetActive(false);

        }

        LaserDoor.SetActive(false);
        // Opens the damage window read by OnTriggerStay.
        detonate = true;
        // The damage window lasts 0.3 seconds, then this object turns itself off.
        Invoke("DetonationRadiusOff", 0.3f);
    }

    void OnTriggerStay(Collider other)
    {
        if (detonate == true)
        {
            if (other.gameObject.tag == "Player")
            {

                // Damage is large enough to kill outright, and it repeats every physics step while
                // the player stays inside.
                other.GetComponent<HDK_PlayerHealth>().TakeDamage(100000);
            }
        }



    }

    private void DetonationRadiusOff ()
    {
        gameObject.SetActive(false);
    }

}
