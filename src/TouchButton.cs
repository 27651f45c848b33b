/*
 * Relays OnMouseDown, including messages sent by OnTouchDown, to the OnButtonPress event.
 */
using UnityEngine;
using UnityEngine.Events;

public class TouchButton : MonoBehaviour
{
    public UnityEvent OnButtonPress;
    void Start()
    {
    }

    void OnMouseDown()
    {
        OnButtonPress.Invoke();
    }
}
