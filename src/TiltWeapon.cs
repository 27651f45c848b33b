/*
 * Tilts the object with mouse movement while on is set, eases it back to rest otherwise, and does
 * nothing while the cursor is unlocked.
 */
using System;
using UnityEngine;

[Serializable]
public partial class TiltWeapon : MonoBehaviour
{
	public float smooth;
	public float tiltAngle;
	public bool on;

	public TiltWeapon()
	{
		smooth = 4f;
		tiltAngle = 5f;
	}

	public virtual void Update()
	{
		if (Cursor.lockState == CursorLockMode.None)
		{
			return;
		}

		if (on)
		{
			float tiltAroundY = -Input.GetAxis("Mouse X") * tiltAngle;
			Quaternion target = Quaternion.Euler(0, tiltAroundY, tiltAroundY);
			// Slerp by deltaTime times smooth moves a fraction of the way, e.g. 4 × 0.016 s ≈ 6%
			// per frame.
			transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
		}
		else
		{
			Quaternion target = Quaternion.Euler(0, 0, 0);
			transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
		}

		// This second Slerp starts from the rotation the first just set and pulls it toward a
		// pitch-only target.
		if (on)
		{
			float tiltAroundX = Input.GetAxis("Mouse Y") * tiltAngle;
			Quaternion target = Quaternion.Euler(tiltAroundX, 0, 0);
			transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
		}
		else
		{
			Quaternion target = Quaternion.Euler(0, 0, 0);
			transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
		}
	}
}
