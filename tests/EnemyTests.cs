/*
 * Drives the wolf, guard, two ghost and companion scripts through simulated time and checks what
 * they show. Each test places the player's collider with Player and builds an actor with a Host
 * helper. It then advances by Run over a span of seconds, or by single Engine.Frame steps, before
 * calling the actor's methods and asserting. Flag and State read the actor's Animator.
 * BodyHittable reads the collider on the actor's first child, which death and attacks are expected
 * to turn off.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : World
{
	static bool Flag(Component c, string name) => c.GetComponent<Animator>().GetBool(name);
	static string State(Component c) => c.GetComponent<Animator>().playedState;
	static bool BodyHittable(Component c) => c.transform.GetChild(0).GetComponent<Collider>().enabled;

	/// <summary>
	/// From 40 units away the wolf idles at its start for just under 5 s. By 6.4 s it walks toward
	/// x 20, having covered 0.3 to 1.5 units. With the player 8 units ahead it runs with the chase
	/// sound within half a second and attacks within 3 s. The bite leaves health at 90, and a
	/// second bite after the player steps 3 units back leaves it unchanged.
	/// </summary>
	[Fact]
	public void WolfPatrolsWithStopsThenChasesBitesAndHurtsThePlayer()
	{
		Collider player = Player(0f, -40f);
		WildAnimalsAIWolf wolf = Host.BuildWolf(Vector3.zero, new Vector3(20f, 0f, 0f));
		Run(4.9f);
		Assert.True(Flag(wolf, "isIdle"));
		Assert.Equal(Vector3.zero, wolf.transform.position);
		Run(1.5f);
		Assert.True(Flag(wolf, "isWalk"));
		Assert.InRange(wolf.transform.position.x, 0.3f, 1.5f);
		player.transform.position = wolf.transform.position + new Vector3(0f, 0f, 8f);
		Run(0.5f);
		Assert.True(Flag(wolf, "isRun") && wolf.Chase.isPlaying);
		Run(3f);
		Assert.True(Flag(wolf, "isAttack") && !Flag(wolf, "isRun"));
		wolf.EndAttack();
		Assert.Equal(90f, player.GetComponent<HDK_PlayerHealth>().health);
		player.transform.position += new Vector3(0f, 0f, 3f);
		wolf.EndAttack();
		Assert.Equal(90f, player.GetComponent<HDK_PlayerHealth>().health);
	}

	/// <summary>
	/// A 30 hit makes the wolf run and sets its bar to 0.7, and the chase has ended 5 s later. A 70
	/// hit kills it, and a further 10 does not raise OnDeath again. Death turns off the agent and
	/// the body collider, and a deactivate and reactivate turns both back on.
	/// </summary>
	[Fact]
	public void ShotWolfChasesFromFarForFiveSecondsAndDiesOnceAtZero()
	{
		Player(0f, 50f);
		UnityStandardAssets.Characters.FirstPerson.HDK_RaycastManager manager = Host.BuildObjectives();
		WildAnimalsAIWolf wolf = Host.BuildWolf(Vector3.zero);
		int deaths = 0;
		wolf.OnDeath.AddListener(() => deaths++);
		Engine.Frame();
		Assert.Same(manager, wolf.raycastManager);
		wolf.Damage(30);
		Run(0.5f);
		Assert.True(Flag(wolf, "isRun"));
		Assert.Equal(0.7f, wolf.healthBar.fillAmount, 3);
		Run(5f);
		Assert.False(Flag(wolf, "isRun"));
		wolf.Damage(70);
		wolf.Damage(10);
		Assert.Equal(1, deaths);
		Assert.True(Flag(wolf, "isDeath"));
		Assert.False(wolf.GetComponent<NavMeshAgent>().enabled || BodyHittable(wolf));
		wolf.gameObject.SetActive(false);
		wolf.gameObject.SetActive(true);
		Assert.True(wolf.GetComponent<NavMeshAgent>().enabled && BodyHittable(wolf));
	}

	/// <summary>
	/// While the howl plays, a growl is not played at once; one asked for 1.1 s later is the last
	/// clip recorded.
	/// </summary>
	[Fact]
	public void WolfGrowlWaitsForTheHowlToEnd()
	{
		Player(0f, 50f);
		WildAnimalsAIWolf wolf = Host.BuildWolf(Vector3.zero);
		wolf.wolfGrowlSound = new[] { new AudioClip() };
		AudioSource voice = wolf.GetComponent<AudioSource>();
		wolf.playHowlSound();
		wolf.playGrowlSound();
		Assert.Equal(new[] { wolf.wolfHowlSound }, voice.played);
		Run(1.1f);
		wolf.playGrowlSound();
		Assert.Equal(wolf.wolfGrowlSound[0], voice.played.Last());
	}

	/// <summary>
	/// Guard with 100 health patrolling the given points and ZombieCorridor set to null, unlike the
	/// corridor guard in the key test, which keeps it.
	/// </summary>
	static GaurdController Guard(Vector3 position, params Vector3[] patrol)
	{
		return Host.BuildActor<GaurdController>("Guard", position, g =>
		{
			g.WalkPoints = patrol.Select(Host.Point).ToArray();
			g.CurrentHealth = 100;
			g.ZombieCorridor = null;
		});
	}

	/// <summary>
	/// The guard is idle at 1 s and walking by 6 s. With the player 6 units ahead it runs within
	/// half a second and punches within 3 s, and one punch takes the player's health to 0. A 40 hit
	/// plays GetHit and stops the agent; the other 60 of its 100 kills it and disables the body
	/// collider.
	/// </summary>
	[Fact]
	public void GuardPatrolsChasesPunchesAndIsStoppedByHits()
	{
		Collider player = Player(0f, -40f);
		GaurdController guard = Guard(Vector3.zero, new Vector3(20f, 0f, 0f));
		Run(1f);
		Assert.Equal("RifleIdle", State(guard));
		Run(5f);
		Assert.Equal("RifleWalk", State(guard));
		player.transform.position = guard.transform.position + new Vector3(0f, 0f, 6f);
		Run(0.5f);
		Assert.Equal("RifleRun", State(guard));
		Run(3f);
		Assert.Equal("riflePunch", State(guard));
		guard.EndAttack();
		Assert.Equal(0f, player.GetComponent<HDK_PlayerHealth>().health);

		guard.Damage(40);
		Assert.Equal("GetHit", State(guard));
		Assert.False(guard.GetComponent<NavMeshAgent>().enabled);
		guard.Damage(60);
		Assert.Equal("Death", State(guard));
		Assert.False(BodyHittable(guard));
	}

	/// <summary>
	/// A guard holding the key plays the killedZombie sound on death, and the key and objective 18
	/// appear between 2.9 and 3.1 s later. A corridor guard with 10 health dies to 10 damage,
	/// disables the corridor's capsule and swaps objective 18 for 14.
	/// </summary>
	[Fact]
	public void GuardWithKeyPlaysTheCutsceneAndShowsTheKeyAndCorridorGuardShowsObjective14()
	{
		Player(0f, 50f);
		UnityStandardAssets.Characters.FirstPerson.HDK_RaycastManager manager = Host.BuildObjectives();
		GaurdController keeper = Guard(Vector3.zero);
		keeper.hasKey = true;
		Engine.Frame();
		keeper.Damage(100);
		Assert.True(keeper.killedZombie.isPlaying);
		Run(2.9f);
		Assert.False(keeper.UpperRoomKey.activeSelf);
		Run(0.2f);
		Assert.True(keeper.UpperRoomKey.activeSelf && manager.objective[18].activeSelf);

		GaurdController corridor = Host.BuildActor<GaurdController>("Guard", Vector3.zero, g => g.ZombieCorridor.AddComponent<CapsuleCollider>());
		corridor.CurrentHealth = 10;
		Engine.Frame();
		corridor.Damage(10);
		Assert.False(corridor.ZombieCorridor.GetComponent<CapsuleCollider>().enabled);
		Assert.True(manager.objective[14].activeSelf && !manager.objective[18].activeSelf);
	}

	/// <summary>
	/// Walking ghost whose WalkPoints are Host points at the given positions.
	/// </summary>
	static GhostAI Ghost(Vector3 position, params Vector3[] points) => Host.BuildActor<GhostAI>("Ghost", position, g => g.WalkPoints = points.Select(Host.Point).ToArray());

	/// <summary>
	/// With the player close, the ghost is midway to (4, 0, 0) after 1 s, is headed for (8, 0, 0)
	/// by 3 s and stands there by 8 s.
	/// </summary>
	[Fact]
	public void WalkingGhostWalksItsPointsOnceInOrderWhenNear()
	{
		Player(4f, 1f);
		GhostAI ghost = Ghost(Vector3.zero, new Vector3(4f, 0f, 0f), new Vector3(8f, 0f, 0f));
		Run(1f);
		Assert.InRange(ghost.transform.position.x, 1.5f, 2.5f);
		Run(2f);
		Assert.Equal(new Vector3(8f, 0f, 0f), ghost.GetComponent<NavMeshAgent>().destination);
		Run(5f);
		Assert.Equal(new Vector3(8f, 0f, 0f), ghost.transform.position);
	}

	/// <summary>
	/// With the player far off, the ghost stays put and turns until forward points along -z. In
	/// tempAI it runs to runPoint 10 units away and idles with speed 0 within 3.5 s.
	/// </summary>
	[Fact]
	public void WalkingGhostStopsAndTurnsWhenFarAndRunsToItsPointInTempState()
	{
		Player(0f, -20f);
		GhostAI ghost = Ghost(Vector3.zero, new Vector3(4f, 0f, 0f));
		Run(3f);
		Assert.Equal(Vector3.zero, ghost.transform.position);
		Assert.InRange(ghost.transform.forward.z, -1f, -0.999f);

		ghost.currentState = GhostAI.AiState.tempAI;
		ghost.runPoint = Host.Point(new Vector3(10f, 0f, 0f));
		Run(1f);
		Assert.Equal("Run", State(ghost));
		Run(2.5f);
		Assert.Equal("Idle", State(ghost));
		Assert.Equal(0f, ghost.GetComponent<NavMeshAgent>().speed);
	}

	/// <summary>
	/// Places the player first, then builds a teleporting ghost with four points at x 10, 20, 30
	/// and 40, attackNum 7, 100 of 100 health and 5 damage.
	/// </summary>
	static GhostMovement TeleportingGhost()
	{
		Player(0f, 30f);
		return Host.BuildActor<GhostMovement>("Ghost", Vector3.zero, g =>
		{
			g.ghost.AddComponent<Animator>();
			g.audio.AddComponent<AudioSource>();
			g.points = Enumerable.Range(1, 4).Select(i => Host.Point(new Vector3(i * 10f, 0f, 0f)).gameObject).ToArray();
			g.attackNum = 7;
			g.MaxHealth = g.CurrentHealth = 100f;
			g.damage = 5;
		});
	}

	/// <summary>
	/// After a 1.05 s start the position is sampled every 2 s for 60 s. The first sample parented
	/// to the attack point must be number 1 to 6, with trigger isAttack 0 set and the body collider
	/// off. No two successive samples may match.
	/// </summary>
	[Fact]
	public void TeleportingGhostJumpsEveryTwoSecondsNeverTwiceToTheSamePointAndAttacksBySeventh()
	{
		GhostMovement g = TeleportingGhost();
		Run(1.05f);
		List<Vector3> jumps = new List<Vector3>();
		bool attacked = false;
		for (int i = 0; i < 30; i++)
		{
			jumps.Add(g.ghost.transform.position);
			if (g.ghost.transform.parent == g.attackPoint.transform && !attacked)
			{
				attacked = true;
				Assert.InRange(i, 1, 6);
				Assert.Contains("isAttack 0", g.ghost.GetComponent<Animator>().triggers);
				Assert.False(BodyHittable(g));
			}
			Run(2f);
		}
		Assert.True(attacked);
		for (int i = 1; i < jumps.Count; i++)
			Assert.NotEqual(jumps[i - 1], jumps[i]);
	}

	/// <summary>
	/// EndAttack takes the ghost's 5 damage off the player, leaving 95. A 60 hit shows as a 0.4 bar
	/// after a frame. Two more 60s raise OnDeath once, set isDeath and keep the ghost in place for
	/// 5 s.
	/// </summary>
	[Fact]
	public void TeleportingGhostTakesDamageDiesAndStopsJumping()
	{
		GhostMovement g = TeleportingGhost();
		int deaths = 0;
		g.OnDeath.AddListener(() => deaths++);
		Engine.Frame();
		g.EndAttack();
		Assert.Equal(95f, g.Player.GetComponent<HDK_PlayerHealth>().health);
		g.Damage(60);
		Engine.Frame();
		Assert.Equal(0.4f, g.healthBar.fillAmount, 3);
		g.Damage(60);
		g.Damage(60);
		Assert.Equal(1, deaths);
		Assert.Contains("isDeath", g.ghost.GetComponent<Animator>().triggers);
		Vector3 at = g.ghost.transform.position;
		Run(5f);
		Assert.Equal(at, g.ghost.transform.position);
	}

	/// <summary>
	/// At 20 units the companion is Idle at speed 0 and shows the HUD again after Hide. At 5 it
	/// walks at 1.5 and hides the HUD. At 11 it keeps walking for 1 s and runs at 3.5 by 1.6 s. At
	/// 1 it is Idle. tempAI runs it to a point 10 away and idles it within 3 s, and navmeshTrue
	/// re-enables a disabled agent.
	/// </summary>
	[Fact]
	public void CompanionFollowsByDistanceBands()
	{
		Collider player = Player(0f, 20f);
		CompanionAI companion = Host.BuildActor<CompanionAI>("Companion", Vector3.zero);
		bl_Hud hud = companion.gameObject.AddComponent<bl_Hud>();
		NavMeshAgent agent = companion.GetComponent<NavMeshAgent>();
		hud.Hide();
		Engine.Frame();
		Assert.True(State(companion) == "Idle" && agent.speed == 0f && hud.shown);
		player.transform.position = new Vector3(0f, 0f, 5f);
		Engine.Frame();
		Assert.True(State(companion) == "RifleWalk" && agent.speed == 1.5f && !hud.shown);
		player.transform.position = new Vector3(0f, 0f, 11f);
		Run(1f);
		Assert.Equal("RifleWalk", State(companion));
		Run(0.6f);
		Assert.True(State(companion) == "Run" && agent.speed == 3.5f);
		player.transform.position = companion.transform.position + new Vector3(0f, 0f, 1f);
		Engine.Frame();
		Assert.True(State(companion) == "Idle" && agent.speed == 0f);

		companion.currentState = CompanionAI.AiState.tempAI;
		companion.runPoint = Host.Point(companion.transform.position + new Vector3(10f, 0f, 0f));
		Engine.Frame();
		Assert.Equal("Run", State(companion));
		Run(3f);
		Assert.Equal("Idle", State(companion));

		agent.enabled = false;
		companion.navmeshTrue();
		Assert.True(agent.enabled);
	}
}
