/*
 * Draws a texture over the whole screen for two seconds after Start, then hides it.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ShowTexture : MonoBehaviour
{
	public bool show;
	public Texture textureToShow;

	public ShowTexture()
	{
	}

	public virtual void Start()
	{
		show = true;
		// The string must match offBlood's name exactly.
		Invoke("offBlood", 2);
	}

	public virtual void OnGUI()
	{
		if (show)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureToShow);
		}
	}

	public virtual void offBlood()
	{
		show = false;
	}
}
