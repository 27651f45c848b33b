using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class scrollButton : MonoBehaviour
{
    public Scrollbar HorizontalScrollbar;
    public float k;
    public float ScrollStep;
    private float n;
    private bool ButtonClicked;
    public GameObject ScrollButtons;
    public float ButtonTransition;
    public List<GameObject> Slides;
    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        // With 5 slides n is 4 and each step is 0.25 of the scrollbar. One slide makes n zero and
        // the step infinite.
        n = Slides.Count - 1;
        ScrollStep = 1f / n;
        // A mouse press, or a touch on a touch device, stops the eased scroll so the user can
        // drag freely.
        if (Input.GetMouseButton(0) || (Input.touchSupported && Input.touchCount > 0))
        {
            ButtonClicked = false;
        }

        if (ButtonClicked == true)
        {

            // Eases a fixed fraction of the remaining gap per frame, so the speed depends on frame
            // rate.
            HorizontalScrollbar.value = Mathf.Lerp(HorizontalScrollbar.value, k, ButtonTransition);
        }
    }

    public void NextButton()
    {
        k = HorizontalScrollbar.value;
        // Steps from the current position rather than the last target, clamped to the scrollbar's
        // 0 to 1 range.
        k = Mathf.Clamp(k + ScrollStep, 0f, 1f);
        ButtonClicked = true;
    }
    public void PreviousButton()
    {
        k = HorizontalScrollbar.value;
        k = Mathf.Clamp(k - ScrollStep, 0f, 1f);
        ButtonClicked = true;
    }
}
