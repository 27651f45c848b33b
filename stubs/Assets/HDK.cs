// Small working replacements of the horror development kit's classes that the scripts call
// (the kit's asset is not in this repository): members called by the scripts only.
using UnityEngine;

public class HDK_PlayerHealth : MonoBehaviour
{
	public float maxHealth = 100f;
	public float health = 100f;
	// While on (the in-level infinite-health boost) health is kept full.
	public bool Regeneration;

	void Update()
	{
		if (Regeneration)
			health = maxHealth;
	}

	public void TakeDamage(float damage)
	{
		health = Regeneration ? maxHealth : Mathf.Max(0f, health - damage);
	}
}

public class HDK_NormalDoor : MonoBehaviour
{
	public bool isOpen;
	public SafeMode TypeOfSafe;

	// Sent as a message: opens the door unless it is locked or jammed.
	void PerformAction()
	{
		if (TypeOfSafe == SafeMode.Open)
			isOpen = true;
	}
}

public class HDK_CameraShake : MonoBehaviour
{
	public float shake;
	Vector3 rest;
	bool shaking;

	// Moves the transform by up to shake around where it rested, and puts it back at zero.
	void Update()
	{
		if (shake > 0f)
		{
			if (!shaking)
				rest = transform.localPosition;
			shaking = true;
			transform.localPosition = rest + new Vector3(Random.Range(-shake, shake), Random.Range(-shake, shake), Random.Range(-shake, shake));
		}
		else if (shaking)
		{
			shaking = false;
			transform.localPosition = rest;
		}
	}
}

public class HDK_FireWeapon : MonoBehaviour
{
	public int bulletsLeft;
	public bool hideCursor;
}

namespace UnityStandardAssets.Characters.FirstPerson
{
	public class HDK_RaycastManager : MonoBehaviour
	{
		// The level's objective texts, switched on one at a time.
		public GameObject[] objective;
	}
}
