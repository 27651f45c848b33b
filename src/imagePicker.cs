using UnityEngine;
using UnityEngine.UI;

public class imagePicker : MonoBehaviour
{
    public Sprite icon;
    public GameObject ItemImage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// ItemImage must carry a UI Image component.
    /// </summary>
    public void Image()
    {
        ItemImage.GetComponent<Image>().sprite = icon;
    }
}
