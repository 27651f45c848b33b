/*
 * Raises a UnityEvent when the right kind of object enters. Mode flags pick which tag counts:
 * isGhost, then isCrawler, then isPainting, otherwise Player. They are checked in that order, so
 * the first true flag wins. Depending on the mode, it then destroys the entering ghost or this
 * trigger, or shows or hides HUD and minimap components on this object.
 */
using UnityEngine;
using UnityEngine.Events;

public class levelcleartrigger : MonoBehaviour
{
    public bool IfBLHUD;
    public UnityEvent onTriggerEnter;
    public bool isGhost;
    public bool ifMiniMapItem;
    public bool isCrawler;
    public bool isLevel5;
    public bool isPainting;
    public bool isLevel3;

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
        if (isGhost)
        {
            if (other.gameObject.tag == "GHOST")
            {
                // isLevel5 is checked before isLevel3 and destroys the ghost; isLevel3 shows the
                // HUD and minimap markers. In every ghost mode this trigger survives, so another
                // ghost can fire the event again.
                if (isLevel5)
                {
                    onTriggerEnter.Invoke();
                    other.gameObject.SetActive(false);
                    Destroy(other.gameObject);
                }
                else if (isLevel3)
                {
                    onTriggerEnter.Invoke();
                    gameObject.GetComponent<bl_Hud>().Show();
                    gameObject.GetComponent<bl_MiniMapItem>().ShowItem();
                }
                else
                {
                    onTriggerEnter.Invoke();
                }
            }
        }
        else if (isCrawler)
        {
            if (other.gameObject.tag == "Crawler")
            {
                onTriggerEnter.Invoke();
                Destroy(gameObject);
            }
        }
        else if (isPainting)
        {
            if (other.gameObject.tag == "Painting")
            {
                onTriggerEnter.Invoke();
                Destroy(gameObject);
            }
        }
        else
        {
            if (other.gameObject.tag == "Player")
            {
                onTriggerEnter.Invoke();
                if (IfBLHUD)
                {
                    // Destroy takes effect at the end of the frame, so these Hide calls still
                    // reach live components before the object goes.
                    GetComponent<bl_Hud>().Hide();
                }
                if (ifMiniMapItem)
                {
                    GetComponent<bl_MiniMapItem>().HideItem();
                }
                Destroy(gameObject);
            }
        }
    }
}
