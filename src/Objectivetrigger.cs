/*
 * Raises onTriggerEnter and onTriggerExit when the Player-tagged object enters or leaves. trigger
 * lets other code raise the enter event directly.
 */
using UnityEngine;
using UnityEngine.Events;

public class Objectivetrigger : MonoBehaviour
{
    public bool DestroyOnTrigger;

    public UnityEvent onTriggerEnter;
    public UnityEvent onTriggerExit;

    public void trigger()
    {
        onTriggerEnter.Invoke();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            onTriggerEnter.Invoke();
            // Listeners run before the object is destroyed.
            if (DestroyOnTrigger)
                Destroy(gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            onTriggerExit.Invoke();
        }
    }

}
