using System;
using UnityEngine;

[Serializable]
public class TestJS : MonoBehaviour
{
	public TestJS()
	{
	}

	// Use this for initialization
	public virtual void Start()
	{
		print("start");
		// Throws if no object has that name; a missing receiver is ignored.
		GameObject.Find("KTAppRater").SendMessage("OpenRateURLJS", SendMessageOptions.DontRequireReceiver);
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}
}
