/*
 * Counts frames in Update; a coroutine resets the count every second.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class FrameCounter : MonoBehaviour
{
	public int FPS;

	public FrameCounter()
	{
	}

	public virtual void Start()
	{
		StartCoroutine(Do());
	}

	public virtual IEnumerator Do()
	{
		while (true)
		{
			yield return new WaitForSeconds(1);
			// Reading FPS mid-second gives a partial count.
			FPS = 0;
		}
	}

	public virtual void Update()
	{
		FPS++;
	}
}
