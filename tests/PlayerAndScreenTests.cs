/*
 * Checks the small player-view and screen components one at a time: weapon tilt, the laser dot, UV
 * scrolling, a timed texture, frame counting, keeping objects across a load, emission pulsing,
 * look-at, hand IK, touch buttons, slide scrolling, image slots, sounds and the rate prompt. Most
 * tests add a component to a bare GameObject or build one through Host. They then step frames or
 * simulated seconds and check transforms, materials, Animator IK values, audio or the recorded GUI
 * draws. The two static helpers place a tagged main camera and unit box colliders on the z axis to
 * serve as raycast targets.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerAndScreenTests : World
{
	/// <summary>
	/// Tagged MainCamera so that components looking up the main camera find this one.
	/// </summary>
	static Camera MainCamera(Vector3 position)
	{
		GameObject eyes = new GameObject("Camera") { tag = "MainCamera" };
		eyes.transform.position = position;
		return eyes.AddComponent<Camera>();
	}

	/// <summary>
	/// A default BoxCollider is one unit wide, so its near face sits half a unit before z; a box at
	/// z = 10 is hit at 9.5.
	/// </summary>
	static GameObject Box(float z)
	{
		GameObject box = new GameObject("Box");
		box.transform.position = new Vector3(0f, 0f, z);
		box.AddComponent<BoxCollider>();
		return box;
	}

	[Fact]
	public void WeaponTiltsAgainstTheMouseWhileLockedAndReturnsWhenOff()
	{
		TiltWeapon tilt = new GameObject("Gun").AddComponent<TiltWeapon>();
		tilt.on = true;
		Input.SetAxis("Mouse X", 1f);
		// Mouse movement alone changes nothing while the cursor is unlocked.
		Run(0.5f);
		Assert.Equal(0f, Quaternion.Angle(tilt.transform.localRotation, Quaternion.identity));
		Cursor.lockState = CursorLockMode.Locked;
		Run(1f);
		// With the cursor locked, moving the mouse right turns the gun slightly the other way,
		// which gives a small negative x on its forward axis.
		Assert.InRange(tilt.transform.forward.x, -0.09f, -0.01f);
		tilt.on = false;
		// With tilting off, three seconds bring the rotation back to within a hundredth of a
		// degree of rest.
		Run(3f);
		Assert.InRange(Quaternion.Angle(tilt.transform.localRotation, Quaternion.identity), 0f, 0.01f);
	}

	[Fact]
	public void LaserDotGoesToTheNearestHitAndStaysOnAMiss()
	{
		LaserBeam laser = Host.Build<LaserBeam>("Laser");
		GameObject near = Box(10f);
		Box(20f);
		// The beam starts at the origin facing +z. The nearer box wins, so the dot lands on its
		// front face at 9.5.
		Engine.Frame();
		Assert.Equal(new Vector3(0f, 0f, 9.5f), laser.LaserTarget.transform.position);
		// With the near box's collider off, the beam reaches the far box at 19.5.
		near.GetComponent<Collider>().enabled = false;
		Engine.Frame();
		Assert.Equal(new Vector3(0f, 0f, 19.5f), laser.LaserTarget.transform.position);
		// Turned around, the beam hits nothing, and the dot is expected to stay where the last hit
		// left it.
		laser.LaserOrigin.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		Engine.Frame();
		Assert.Equal(new Vector3(0f, 0f, 19.5f), laser.LaserTarget.transform.position);
	}

	[Fact]
	public void ScrollUVOffsetIsTimeTimesSpeed()
	{
		GameObject water = new GameObject("Water");
		water.AddComponent<MeshRenderer>();
		water.AddComponent<ScrollUV>().scrollSpeed_Y = 2f;
		Run(2f);
		Vector2 offset = water.GetComponent<Renderer>().material.mainTextureOffset;
		// The x speed is not set here, so 0.5 is expected as its default. The offset is elapsed
		// time times each speed, not a running sum.
		Assert.Equal(Time.time * 0.5f, offset.x);
		Assert.Equal(Time.time * 2f, offset.y);
	}

	[Fact]
	public void ShowTextureDrawsForTwoSeconds()
	{
		ShowTexture blood = Host.Build<ShowTexture>("Blood");
		Engine.Frame();
		// GUI.drawn holds what was drawn in the latest frame: the texture is still there at 1.9 s
		// and gone after 2.1 s.
		Assert.Equal(new[] { blood.textureToShow }, GUI.drawn);
		Run(1.9f);
		Assert.Single(GUI.drawn);
		Run(0.2f);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void FrameCounterRestartsEverySecond()
	{
		FrameCounter counter = new GameObject("FPS").AddComponent<FrameCounter>();
		Run(0.5f);
		// At half a second the counter already reads 30. After the window restarts, at 1.5 s, the
		// test asks only for a value near 30.
		Assert.Equal(30, counter.FPS);
		Run(1f);
		Assert.InRange(counter.FPS, 28, 31);
	}

	[Fact]
	public void DontDestroyOnLoadKeepsTheObjectAcrossALoad()
	{
		GameObject music = new GameObject("Music");
		music.AddComponent<DontDestroyOnLoad>();
		GameObject menu = new GameObject("Menu");
		SceneManager.LoadScene("Level1");
		Engine.Frame();
		// Destroyed Unity objects compare equal to null and test false, so this checks that the
		// music object survived and the menu object was unloaded.
		Assert.True(music && menu == null);
	}

	[Fact]
	public void IndicatorPulsesYellowEmission()
	{
		GameObject marker = new GameObject("Marker");
		marker.AddComponent<MeshRenderer>();
		marker.AddComponent<indicator>();
		Run(1f);
		Color glow = marker.GetComponent<Renderer>().material.GetColor("_EmissionColor");
		// After one second red is near its peak and the green-to-red ratio matches yellow, so only
		// the brightness changes. A second later the colour has faded to a quarter or less.
		Assert.InRange(glow.r, 0.98f, 1f);
		Assert.Equal(Color.yellow.g / Color.yellow.r, glow.g / glow.r, 4);
		Run(1f);
		Assert.InRange(marker.GetComponent<Renderer>().material.GetColor("_EmissionColor").r, 0f, 0.25f);
	}

	[Fact]
	public void LookAtTargetTurnsTowardTheMainCamera()
	{
		MainCamera(new Vector3(10f, 5f, 0f));
		lookAtTarget smooth = new GameObject("Smooth").AddComponent<lookAtTarget>();
		lookAtTarget direct = new GameObject("Direct").AddComponent<lookAtTarget>();
		lookAtTarget inverted = new GameObject("Inverted").AddComponent<lookAtTarget>();
		direct.smooth = inverted.smooth = false;
		inverted.invert = true;
		Engine.Frame();
		// With the camera at (10, 5, 0), the direct one faces it exactly and the inverted one
		// faces the opposite way.
		Assert.Equal(new Vector3(10f, 5f, 0f).normalized, direct.transform.forward);
		Assert.Equal(new Vector3(-10f, -5f, 0f).normalized, inverted.transform.forward);
		Run(2f);
		// The smooth one turns over two seconds and ends level (y = 0), so it turns only about the
		// vertical axis and ignores the camera's height.
		Assert.InRange(smooth.transform.forward.x, 0.999f, 1f);
		Assert.Equal(0f, smooth.transform.forward.y, 5);
	}

	[Fact]
	public void IKMovesTheRightHandAndLookWhileActiveAndClearsThemWhenNot()
	{
		IKControl ik = Host.Build<IKControl>("Hands", k =>
		{
			k.ikActive = true;
			k.rightHandObj.position = new Vector3(1f, 2f, 3f);
			k.lookObj.position = new Vector3(0f, 1f, 5f);
		}, typeof(Animator));
		Animator animator = ik.GetComponent<Animator>();
		Engine.Frame();
		// While active, the right hand is fully weighted in position and rotation and placed on
		// its target, the left hand is untouched, and the head looks at the look target.
		Assert.Equal(1f, animator.GetIKPositionWeight(AvatarIKGoal.RightHand));
		Assert.Equal(1f, animator.GetIKRotationWeight(AvatarIKGoal.RightHand));
		Assert.Equal(new Vector3(1f, 2f, 3f), animator.GetIKPosition(AvatarIKGoal.RightHand));
		Assert.Equal(0f, animator.GetIKPositionWeight(AvatarIKGoal.LeftHand));
		Assert.Equal((1f, new Vector3(0f, 1f, 5f)), (animator.lookAtWeight, animator.lookAtPosition));
		ik.ikActive = false;
		Engine.Frame();
		// Inactive clears all three weights to zero.
		Assert.Equal(0f, animator.GetIKPositionWeight(AvatarIKGoal.RightHand) + animator.GetIKRotationWeight(AvatarIKGoal.RightHand) + animator.lookAtWeight);
	}

	[Fact]
	public void ATouchOnAButtonPressesItAndAClickDoesToo()
	{
		MainCamera(Vector3.zero);
		GameObject button = Box(10f);
		int presses = 0;
		button.AddComponent<TouchButton>().OnButtonPress.AddListener(() => presses++);
		new GameObject("Touch").AddComponent<OnTouchDown>();
		Box(10f).transform.position = new Vector3(10f, 0f, 10f);
		// Two Began touches in one frame produce exactly one press. The second box, at x = 10,
		// carries no TouchButton.
		Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(1500f, 540f) }, new Touch { phase = TouchPhase.Began, position = new Vector2(960f, 540f) });
		Engine.Frame();
		Assert.Equal(1, presses);
		// A Moved touch, and a Began touch at the default position in the screen corner, press
		// nothing.
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(960f, 540f) }, new Touch { phase = TouchPhase.Began });
		Engine.Frame();
		Assert.Equal(1, presses);
		// The mouse path reaches the button through its own OnMouseDown.
		button.SendMessage("OnMouseDown");
		Assert.Equal(2, presses);
	}

	[Fact]
	public void SlideButtonsStepTheScrollbarEasedAndAPressStopsTheEasing()
	{
		scrollButton slides = Host.Build<scrollButton>("Slides", s =>
		{
			s.Slides.AddRange(Enumerable.Range(0, 5).Select(i => new GameObject("Slide " + i)));
			// Five slides make four gaps, so one step moves the scrollbar by 1/4 = 0.25.
			s.ButtonTransition = 0.5f;
		});
		Scrollbar bar = slides.HorizontalScrollbar;
		Input.touchSupported = true;
		Engine.Frame();
		slides.NextButton();
		Engine.Frame();
		// One frame into the half-second transition the eased value is halfway, 0.125. It reaches
		// 0.25 when the transition ends.
		Assert.Equal(0.125f, bar.value);
		Run(0.5f);
		Assert.Equal(0.25f, bar.value, 4);
		slides.NextButton();
		slides.PreviousButton();
		Assert.Equal(0f, slides.k, 4);
		// Holding the mouse button stops the easing, so the value stays at 0.25 although steps
		// were just requested.
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Assert.Equal(0.25f, bar.value, 4);
	}

	[Fact]
	public void ItemImagesSetTheirSprite()
	{
		imagePicker picker = Host.Build<imagePicker>("Picker", p => p.ItemImage.AddComponent<Image>());
		picker.Image();
		Assert.Same(picker.icon, picker.ItemImage.GetComponent<Image>().sprite);
		updateimage slot = Host.Build<updateimage>("Slot", null, typeof(Image));
		// updateImage puts the sprite it is given onto the Image on the same object.
		slot.updateImage(slot.image);
		Assert.Same(slot.image, slot.GetComponent<Image>().sprite);
	}

	[Fact]
	public void SoundScriptPlaysARandomClipEveryThirdCallAndTheNamedClips()
	{
		SoundScript sounds = Host.Build<SoundScript>("Monster", s =>
		{
			s.sounds = Enumerable.Range(0, 4).Select(i => new AudioClip()).ToArray();
			s.AudioVolume = 0.3f;
		}, typeof(AudioSource));
		AudioSource source = sounds.GetComponent<AudioSource>();
		Engine.Frame();
		// PlaySound plays only on every third call. With integer division, calls 1 to 6 expect 0,
		// 0, 1, 1, 1 and 2 plays in total.
		for (int call = 1; call <= 6; call++)
		{
			sounds.PlaySound();
			Assert.Equal(call / 3, source.played.Count);
		}
		Assert.Contains(source.clip, sounds.sounds);
		Assert.Equal(0.3f, source.volume);
		source.played.Clear();
		// The four named methods play sounds[0] to sounds[3] in that order.
		sounds.playSound();
		sounds.playSound1();
		sounds.playSound2();
		sounds.playSound3();
		Assert.Equal(sounds.sounds, source.played);
	}

	/// <summary>
	/// Counts OpenRateURLJS calls. The prompt is expected to find this object by its KTAppRater
	/// name at start.
	/// </summary>
	class Rater : MonoBehaviour
	{
		public int asked;

		void OpenRateURLJS() => asked++;
	}

	[Fact]
	public void RatePromptAsksTheRaterAtStart()
	{
		Rater rater = new GameObject("KTAppRater").AddComponent<Rater>();
		new GameObject("Prompt").AddComponent<TestJS>();
		Engine.Frame();
		Assert.Equal(1, rater.asked);
	}
}
