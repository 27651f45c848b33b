using UnityEngine;

public class lamptrigger : MonoBehaviour
{
    public GameObject lamp;
    public GameObject table;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Both Animators must contain these state names.
    /// </summary>
    public void  playAnim()
    {
        lamp.GetComponent<Animator>().Play("fallinglamp");
        table.GetComponent<Animator>().Play("vibratingtable");
    }
}
