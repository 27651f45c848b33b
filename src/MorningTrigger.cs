/*
 * Starts the scene with the skybox material's _AtmosphereThickness at 0. When the player enters,
 * it raises that to 0.49 and switches two lists of objects. The disable loop runs before the
 * enable loop, so an object listed in both ends up active.
 */
using UnityEngine;

public class MorningTrigger : MonoBehaviour
{
   public GameObject[] ThingsToDisable;
   public GameObject[] ThingsToEnable;

    // Start is called before the first frame update
    void Start()
    {
        RenderSettings.skybox.SetFloat("_AtmosphereThickness", 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            RenderSettings.skybox.SetFloat("_AtmosphereThickness", 0.49f);
            foreach (GameObject disabling in ThingsToDisable)
            {
                disabling.SetActive(false);
            }
            foreach (GameObject enabling in ThingsToEnable)
            {
                enabling.SetActive(true);
            }
        }
    }
}
