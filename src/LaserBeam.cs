/*
 * Each frame, casts an unlimited-length ray forward from LaserOrigin and moves LaserTarget to the
 * first hit point.
 */
using System;
using UnityEngine;

[Serializable]
public partial class LaserBeam : MonoBehaviour
{
	public GameObject LaserOrigin;
	public GameObject LaserTarget;

	public LaserBeam()
	{
	}

	public virtual void Update()
	{
		Ray ray = new Ray(LaserOrigin.transform.position, LaserOrigin.transform.forward);
		RaycastHit hitInfo = default(RaycastHit);
		// On a miss the target stays put.
		if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity))
		{
			LaserTarget.transform.position = hitInfo.point;
		}
	}
}
