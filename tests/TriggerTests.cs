/*
 * Drives the level's trigger components by feeding them colliders and checking what each one
 * changes. The subjects are static key and item flags, forwarded events, level-clear HUD and
 * destruction rules, additive scene streaming, sky and rain settings, escort cutscenes, one-shot
 * animations, camera shake with objectives, the girl sequence and the bomb. Tests build each
 * trigger through Host, create a player or a tagged collider, call Enter or Exit, and step frames
 * or simulated seconds between checks. State reads the name of the state last played on an
 * object's Animator.
 */
using System.Collections.Generic;
using CinemaDirector;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

public class TriggerTests : World
{
	/// <summary>
	/// The object's name and tag are the same. Extra components go on before the BoxCollider, which
	/// is returned so it can be passed straight to Enter or Exit.
	/// </summary>
	static Collider Tagged(string tag, params System.Type[] others)
	{
		GameObject go = new GameObject(tag) { tag = tag };
		foreach (System.Type type in others)
			go.AddComponent(type);
		return go.AddComponent<BoxCollider>();
	}

	static string State(GameObject go) => go.GetComponent<Animator>().playedState;

	[Fact]
	public void ItemZonesSetTheirOwnFlagsOnPlayerEnterClearThemOnExitAndStartClears()
	{
		Collider player = Player();
		BoolCheckTrigger zone = Host.Build<BoolCheckTrigger>("Zone", z => z.mainDorKey = z.Bomb2 = true);
		ObjectCheckBool pickup = Host.Build<ObjectCheckBool>("Pickup", p => p.SecondKey = true);
		// These flags are static and outlive any one trigger, so they are set first to show that
		// start-up clears them.
		BoolCheckTrigger.JackUnlock = BoolCheckTrigger.NecklacUnlock = ObjectCheckBool.FirstKeyPick = true;
		Engine.Frame();
		Assert.False(BoolCheckTrigger.JackUnlock || BoolCheckTrigger.NecklacUnlock || ObjectCheckBool.FirstKeyPick);
		// A Crawler entering sets nothing; the player is the one that counts here.
		Enter(zone, Tagged("Crawler"));
		Assert.False(BoolCheckTrigger.mainDorKeyUnlock);
		// On player entry each trigger sets only the static flags for its own chosen items: the
		// main door key and the second bomb, and the second key. All other flags stay false.
		Enter(zone, player);
		Enter(pickup, player);
		Assert.True(BoolCheckTrigger.mainDorKeyUnlock && BoolCheckTrigger.Bomb2Unlock && ObjectCheckBool.SecondKeyPick);
		Assert.False(BoolCheckTrigger.UpperDorKeyUnlock || BoolCheckTrigger.Bomb1Unlock || ObjectCheckBool.FirstKeyPick);
		// Leaving clears those flags again.
		Exit(zone, player);
		Exit(pickup, player);
		Assert.False(BoolCheckTrigger.mainDorKeyUnlock || BoolCheckTrigger.Bomb2Unlock || ObjectCheckBool.SecondKeyPick);
	}

	[Fact]
	public void ObjectiveTriggerForwardsEnterAndExitAndDestroysItselfIfSet()
	{
		Collider player = Player();
		Objectivetrigger objective = Host.Build<Objectivetrigger>("Objective");
		int enters = 0, exits = 0;
		objective.onTriggerEnter.AddListener(() => enters++);
		objective.onTriggerExit.AddListener(() => exits++);
		Enter(objective, player);
		Exit(objective, player);
		// Calling trigger() by hand raises onTriggerEnter too, while a GHOST entering raises
		// nothing, which gives two enters and one exit.
		objective.trigger();
		Enter(objective, Tagged("GHOST"));
		Assert.Equal((2, 1), (enters, exits));
		objective.DestroyOnTrigger = true;
		// With DestroyOnTrigger set, the event still fires before the object is destroyed.
		Enter(objective, player);
		Assert.Equal(3, enters);
		Assert.True(objective == null);
	}

	[Fact]
	public void LevelClearTriggerFiresByKind()
	{
		int fired = 0;
		// Every trigger made here has a HUD, a minimap item and the shared counter. The HUD starts
		// hidden so that showing it can be checked.
		levelcleartrigger Make(System.Action<levelcleartrigger> kind)
		{
			levelcleartrigger t = Host.Build<levelcleartrigger>("Clear", kind, typeof(bl_Hud), typeof(bl_MiniMapItem));
			t.onTriggerEnter.AddListener(() => fired++);
			t.GetComponent<bl_Hud>().Hide();
			return t;
		}
		// A level-3 ghost trigger ignores the player and fires on a GHOST, showing both the HUD
		// and the minimap item.
		levelcleartrigger level3 = Make(t => t.isGhost = t.isLevel3 = true);
		Enter(level3, Player());
		Enter(level3, Tagged("GHOST"));
		Assert.Equal(1, fired);
		Assert.True(level3.GetComponent<bl_Hud>().shown && level3.GetComponent<bl_MiniMapItem>().shown);

		Collider ghost = Tagged("GHOST");
		// A level-5 ghost trigger destroys the ghost that entered it. The crawler and painting
		// triggers destroy themselves when their tagged object enters.
		Enter(Make(t => t.isGhost = t.isLevel5 = true), ghost);
		Assert.True(ghost.gameObject == null);
		levelcleartrigger crawler = Make(t => t.isCrawler = true);
		Enter(crawler, Tagged("Crawler"));
		levelcleartrigger painting = Make(t => t.isPainting = true);
		Enter(painting, Tagged("Painting"));
		Assert.True(crawler == null && painting == null);
		Assert.Equal(4, fired);

		// With both HUD flags set, the player fires it, the minimap item is hidden and the trigger
		// is destroyed, bringing the firings to five.
		levelcleartrigger exit = Make(t => t.IfBLHUD = t.ifMiniMapItem = true);
		exit.GetComponent<bl_Hud>().Show();
		bl_MiniMapItem item = exit.GetComponent<bl_MiniMapItem>();
		Enter(exit, Player());
		Assert.Equal(5, fired);
		Assert.False(item.shown);
		Assert.True(exit == null);
	}

	[Fact]
	public void LevelLoadUnloadAddsOneSceneAndUnloadsAnother()
	{
		GameObject inLevel2 = null;
		List<string> loads = new List<string>();
		// An object made during Level2's load belongs to that scene, so its destruction later
		// shows that Level2 was unloaded.
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			loads.Add(scene.name + " " + mode);
			if (scene.name == "Level2")
				inLevel2 = new GameObject("Level2 object");
		};
		SceneManager.LoadScene("Level2", LoadSceneMode.Additive);
		Engine.Frame();
		LevelLoad_unload stream = Host.Build<LevelLoad_unload>("Stream", s =>
		{
			s.LevelLoadName = "HorrorEnvironment-2";
			s.LevelUnLoadName = "Level2";
		});
		Collider player = Player();
		Enter(stream, player);
		Run(0.1f);
		// A second entry loads nothing more: exactly one HorrorEnvironment-2 load is recorded.
		Enter(stream, player);
		Run(0.1f);
		Assert.Equal(new[] { "Level2 Additive", "HorrorEnvironment-2 Additive" }, loads);
		// The trigger survives and the active scene stays the menu, since both loads are additive.
		Assert.True(inLevel2 == null && stream != null);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MorningTriggerThickensTheSkyAndSwitchesItsLists()
	{
		MorningTrigger morning = Host.Build<MorningTrigger>("Morning", m =>
		{
			m.ThingsToDisable = new[] { new GameObject("Night") };
			m.ThingsToEnable = new[] { new GameObject("Day") };
			m.ThingsToEnable[0].SetActive(false);
		});
		// Start is expected to reset the thickness to 0. The player's entry then sets it to 0.49
		// and swaps which list is active.
		RenderSettings.skybox.SetFloat("_AtmosphereThickness", 1f);
		Engine.Frame();
		Assert.Equal(0f, RenderSettings.skybox.GetFloat("_AtmosphereThickness"));
		Enter(morning, Player());
		Assert.Equal(0.49f, RenderSettings.skybox.GetFloat("_AtmosphereThickness"));
		Assert.False(morning.ThingsToDisable[0].activeSelf);
		Assert.True(morning.ThingsToEnable[0].activeSelf);
	}

	[Fact]
	public void RainIsQuietInsideAndLouderOutside()
	{
		RainSound rain = Host.Build<RainSound>("Roof", r => r.RainSoundSource.AddComponent<AudioSource>());
		Collider player = Player();
		// Inside the roof zone the rain drops to 0.05; leaving raises it to 0.25.
		Enter(rain, player);
		Assert.Equal(0.05f, rain.RainSoundSource.GetComponent<AudioSource>().volume);
		Exit(rain, player);
		Assert.Equal(0.25f, rain.RainSoundSource.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void EscortDoorOpensStopsThePrisonerAndPlaysBothCutscenes()
	{
		Collider prisoner = Tagged("Prisoner", typeof(NavMeshAgent), typeof(Animator));
		HDK_NormalDoor door = new GameObject("Door").AddComponent<HDK_NormalDoor>();
		// Locked on purpose: the stop trigger is expected to open the door anyway.
		door.TypeOfSafe = SafeMode.Locked;
		DoorClose stop = Host.Build<DoorClose>("Stop", d =>
		{
			d.door = door.gameObject;
			d.ButcherAnim = prisoner.GetComponent<Animator>();
			d.TriggerOnce = true;
		});
		Engine.Frame();
		// The prisoner arriving opens the door, sets the idle flag and halts its agent.
		Enter(stop, prisoner);
		Assert.True(door.isOpen && prisoner.GetComponent<Animator>().GetBool("isIdle"));
		Assert.False(prisoner.GetComponent<NavMeshAgent>().enabled);
		// The walk-to-room cutscene starts between 0.9 and 1.1 s later, and walking resumes with
		// the agent back on.
		Run(0.9f);
		Assert.False(stop.ButcherTowardRoom.isPlaying);
		Run(0.2f);
		Assert.True(stop.ButcherTowardRoom.isPlaying && prisoner.GetComponent<NavMeshAgent>().enabled);
		Assert.True(prisoner.GetComponent<Animator>().GetBool("isWalk"));
		// TriggerOnce keeps a second entry from playing the cutscene again.
		Enter(stop, prisoner);
		Run(1.1f);
		Assert.Equal(1, stop.ButcherTowardRoom.timesPlayed);

		// A second-destination trigger plays the arrival cutscene and halts the agent.
		DoorClose arrival = Host.Build<DoorClose>("Arrival", d => d.isSecondDest = true);
		Enter(arrival, prisoner);
		Assert.True(arrival.Attheroom.isPlaying && !prisoner.GetComponent<NavMeshAgent>().enabled);
	}

	[Fact]
	public void OneShotTriggersPlayTheirAnimationAndSwitchOff()
	{
		Collider player = Player();
		DoorTrigger trunkOpen = Host.Build<DoorTrigger>("TrunkOpen", d => d.Trunk.AddComponent<Animator>());
		// Opening the trunk shows the next trigger and plays TrunkOpen on the trunk.
		Enter(trunkOpen, player);
		Assert.True(trunkOpen.TrunkTrigger.activeSelf);
		Assert.Equal("TrunkOpen", State(trunkOpen.Trunk));

		trunkanimtrigger shut = Host.Build<trunkanimtrigger>("TrunkShut", t =>
		{
			t.trunk.AddComponent<Animator>();
			t.TrunkShut.clip = new AudioClip();
		}, typeof(BoxCollider));
		Enter(shut, player);
		Assert.Equal("TrunkShut", State(shut.trunk));
		Assert.True(shut.TrunkShut.isPlaying);
		// The closing trigger switches off its collider and its own object, so it cannot fire
		// twice.
		Assert.False(shut.GetComponent<BoxCollider>().enabled || shut.gameObject.activeSelf);

		paintingtrigger painting = Host.Build<paintingtrigger>("Painting", p => p.painting.AddComponent<Animator>());
		tabletrigger table = Host.Build<tabletrigger>("Table", t => t.table.AddComponent<Animator>());
		telephonetrigger phone = Host.Build<telephonetrigger>("Phone", t => t.TelephoneSource.SetActive(true));
		// A GHOST does not set off the painting, which stays active until the player comes.
		Enter(painting, Tagged("GHOST"));
		Assert.True(painting.gameObject.activeSelf);
		Enter(painting, player);
		Enter(table, player);
		Enter(phone, player);
		Assert.Equal("painting", State(painting.painting));
		Assert.Equal("vibratingtable", State(table.table));
		// Each of the three switches itself off after use, and the phone also switches off its
		// ringing source.
		Assert.False(painting.gameObject.activeSelf || table.gameObject.activeSelf || phone.gameObject.activeSelf || phone.TelephoneSource.activeSelf);

		lamptrigger lamp = Host.Build<lamptrigger>("Lamp", l =>
		{
			l.lamp.AddComponent<Animator>();
			l.table.AddComponent<Animator>();
		});
		// playAnim starts the falling lamp and the shaking table together.
		lamp.playAnim();
		Assert.Equal("fallinglamp", State(lamp.lamp));
		Assert.Equal("vibratingtable", State(lamp.table));
	}

	[Fact]
	public void KeyZonePlaysThePrisonerCutsceneOnceAndTheTakenKeyPlaysTheNext()
	{
		KeyColliderScript zone = Host.Build<KeyColliderScript>("KeyZone", k =>
		{
			k.LevelUpTrigger.AddComponent<bl_Hud>();
			k.Gaurd.AddComponent<bl_Hud>();
		});
		Collider player = Player();
		Engine.Frame();
		// After start-up the next objective's HUD is still hidden.
		Assert.False(zone.LevelUpTrigger.GetComponent<bl_Hud>().shown);
		Enter(zone, player);
		// Entered twice, yet the prisoner cutscene plays once and the guard's HUD stays hidden.
		Enter(zone, player);
		Assert.True(zone.cutSceneTrigger.activeSelf && zone.PrisonerWithKey.isPlaying);
		Assert.False(zone.Gaurd.GetComponent<bl_Hud>().shown);
		Assert.Equal(1, zone.PrisonerWithKey.timesPlayed);
		Engine.Frame();
		Assert.False(zone.AfterCellKey.isPlaying);
		// Destroy takes effect at the end of the frame, so two frames pass before the missing key
		// is noticed and the follow-up cutscene replaces the first.
		Object.Destroy(zone.FirstCellKey);
		Engine.Frame();
		Engine.Frame();
		Assert.True(zone.AfterCellKey.isPlaying && !zone.PrisonerWithKey.isPlaying);
		Assert.Equal(1, zone.AfterCellKey.timesPlayed);
	}

	[Fact]
	public void GhostShakeShakesTheCameraFiveSecondsThenShowsObjective10()
	{
		UnityStandardAssets.Characters.FirstPerson.HDK_RaycastManager manager = Host.BuildObjectives();
		// Objective 3 is the one the shake is expected to replace.
		manager.objective[3].SetActive(true);
		ghostshake shake = Host.Build<ghostshake>("Shake", g => g.raycastManager = manager);
		Collider player = Player();
		Enter(shake, player);
		// Entry sets the player's camera shake to 0.03. It returns to 0 between 4.9 and 5.1 s,
		// when objective 10 appears.
		Assert.Equal(0.03f, player.GetComponent<HDK_CameraShake>().shake);
		Run(4.9f);
		Assert.False(manager.objective[10].activeSelf);
		Run(0.2f);
		Assert.Equal(0f, player.GetComponent<HDK_CameraShake>().shake);
		Assert.True(manager.objective[10].activeSelf && !manager.objective[3].activeSelf);
	}

	[Fact]
	public void GirlFadesShowsTheKeyAndEndCutsceneAndVanishes()
	{
		girl trigger = Host.Build<girl>("GirlTrigger", g =>
		{
			g.soundclip = new[] { new AudioClip(), new AudioClip() };
			g.Girl.AddComponent<AudioSource>();
			g.Girl.SetActive(true);
			g.neck.AddComponent<lookAtTarget>().enabled = false;
		});
		AudioSource voice = trigger.Girl.GetComponent<AudioSource>();
		Engine.Frame();
		// Start sets the girl material's progress to 0.8.
		Assert.Equal(0.8f, trigger.MatGirl.GetFloat("_Progress"));
		Enter(trigger, Player());
		// Entry plays the first clip and lets the neck follow its target.
		Assert.Equal(new[] { trigger.soundclip[0] }, voice.played);
		Assert.True(trigger.neck.GetComponent<lookAtTarget>().enabled);
		// Second clip by 2.1 s. Key spark and end cutscene between 2.1 and 3.9 s. By 9.9 s the
		// girl and the trigger are hidden and the next cutscene trigger is shown.
		Run(2.1f);
		Assert.Equal(trigger.soundclip[1], voice.played[1]);
		Assert.False(trigger.KeySpark.activeSelf || trigger.SchoolGirlEnd.isPlaying);
		Run(1.8f);
		Assert.True(trigger.KeySpark.activeSelf && trigger.SchoolGirlEnd.isPlaying);
		Run(6f);
		Assert.False(trigger.Girl.activeSelf || trigger.gameObject.activeSelf);
		Assert.True(trigger.Zombie2CutsceneTrigger.activeSelf);
		Assert.Equal(1, trigger.SchoolGirlEnd.timesPlayed);
	}

	[Fact]
	public void BombShowsDetonateOnTheThirdAndTheBlastHurtsThePlayerInside()
	{
		BombScript.bombCount = 2; // placed before the level restarted
		BombScript bomb = Host.Build<BombScript>("Bomb", b =>
		{
			b.genrators = new[] { new GameObject("Generator").AddComponent<MeshRenderer>().gameObject };
			b.c4Bombs = new[] { new GameObject("C4") };
			b.LaserDoor.SetActive(true);
		});
		// The count left from before is not carried over: after start-up, three increments are
		// needed before the detonate button shows.
		Engine.Frame();
		bomb.BombIncrement();
		bomb.BombIncrement();
		Assert.False(bomb.DetonateButton.activeSelf);
		bomb.BombIncrement();
		Assert.True(bomb.DetonateButton.activeSelf);

		Collider player = Player();
		// Standing in the zone before detonation does no harm, so health stays at 100.
		bomb.gameObject.SendMessage("OnTriggerStay", player);
		Assert.Equal(100f, player.GetComponent<HDK_PlayerHealth>().health);
		// Detonation shows the explosion, gives the generators the blown material, and hides the
		// C4 and the laser door.
		bomb.Detonate();
		Assert.True(bomb.ExplosionParticle.activeSelf);
		Assert.Same(bomb.genmaterial, bomb.genrators[0].GetComponent<MeshRenderer>().material);
		Assert.False(bomb.c4Bombs[0].activeSelf || bomb.LaserDoor.activeSelf);
		// After detonation the same stay takes all 100 health.
		bomb.gameObject.SendMessage("OnTriggerStay", player);
		Assert.Equal(0f, player.GetComponent<HDK_PlayerHealth>().health);
		// The bomb object switches off between 0.25 and 0.35 s after detonation.
		Run(0.25f);
		Assert.True(bomb.gameObject.activeSelf);
		Run(0.1f);
		Assert.False(bomb.gameObject.activeSelf);
	}
}
