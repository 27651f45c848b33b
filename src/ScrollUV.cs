/*
 * Scrolls the renderer's main texture diagonally at a constant speed.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ScrollUV : MonoBehaviour
{
	public float scrollSpeed_X;
	public float scrollSpeed_Y;

	public ScrollUV()
	{
		scrollSpeed_X = 0.5f;
		scrollSpeed_Y = 0.5f;
	}

	public virtual void Update()
	{
		// Offset derives from elapsed time, so 2 s at 0.5 gives 1.0.
		float offset_X = Time.time * scrollSpeed_X;
		float offset_Y = Time.time * scrollSpeed_Y;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset_X, offset_Y);
	}
}
