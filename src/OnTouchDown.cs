/*
 * Forwards touch presses to scene objects: each touch that begins this frame is raycast from the
 * main camera, and the nearest object hit gets an OnMouseDown message.
 */
using UnityEngine;

public class OnTouchDown : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out hit))
                {
                    hit.transform.gameObject.SendMessage("OnMouseDown");
                }
            }
        }
    }
}
