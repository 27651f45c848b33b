using UnityEngine;
using UnityEngine.UI;

public class updateimage : MonoBehaviour
{
    public Sprite image;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Sets the sprite on the Image attached to this same object.
    /// </summary>
    public void updateImage(Sprite icon)
    {
        gameObject.GetComponent<Image>().sprite = icon;

    }
}
