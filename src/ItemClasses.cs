/*
 * Declares enums for item kinds, item effects, weapon fire modes and damage types.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Values take implicit ordinals from zero, so reordering shifts the numbers stored in serialized
/// fields.
/// </summary>
public enum ItemType  // Your custom type
{
	NONE,
	Firegun,
	Melee,
	Ammo,
	Flashlight,
	FlashlightBatteries,
	DigitalCamera,
	Medikit,
	Eatable,
	Key,
	MainDoorKey,
	UpperRoomKey,
	GarageKey,
	BackDoorKey,
	OnlyExamination,
	lighter,
	Jack, Tyre,
	WaterBottle,
	C4,
	G63kAmmo,GlockAmmo, Necklace
};

// Effect for Item 
public enum ItemEffect  // Your custom type
{
	
	Pulsing,
	Fade,
	None
};



public enum fireMode { none, semi, auto, burst, shotgun }

public enum DamageType { DamageOnEnter, ConstantDamage, InstaKill}
