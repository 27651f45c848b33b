/*
 * Declares three small enums, Ammo, SafeMode and TypeHud, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityStandardAssets.Characters.FirstPerson;

public enum Ammo
{
	Magazines,
	Bullets
}

public enum SafeMode
{
	Open,
	Locked,
	Jammed
}

public enum TypeHud
{
	None,
	Increasing,
	Decreasing
}
