/*
 * Drives the _TR combat components through scenes built in code. Host.Frame advances one step and
 * Host.Run advances a span, and the tests then count the objects whose names end in "(Clone)", the
 * suffix Instantiate gives a copy. Trap, Intruder, Projectile and Shell assemble each object and
 * fill every prefab field the component spawns from, so a test only sets the flags it is about.
 * The artillery tests call MissionScene.Build first, because the shells steer by the rally point
 * and the player units held in that scene's managers. Each assertion follows a fixed amount of
 * simulated time, so those durations carry the expected delays.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The _TR combat parts: the reinforcement trap, bombs, rockets and shells, artillery targets, the
/// rocket launcher, sounds and propellers.
/// </summary>
public class CombatTests : SceneTest
{
	/// <summary>
	/// Builds a trap with a sphere collider of radius 20 and the three given wave flags. Every unit
	/// prefab is filled in, so any mix of flags has something to spawn, and the spawn point is a
	/// separate object built at 0, 0, 500.
	/// </summary>
	static void Trap(bool soldier, bool tank, bool aircraft)
	{
		GameObject o = Object("Trap");
		o.AddComponent<SphereCollider>().radius = 20;
		ReinforcementsTrap_TR trap = o.AddComponent<ReinforcementsTrap_TR>();
		trap.soldier_Trap = soldier;
		trap.tank_Trap = tank;
		trap.aircraft_Trap = aircraft;
		trap.point_GenUnits = Object("point_GenUnits", 0, 0, 500).transform;
		trap.soldier_Rifle = Prefab("Rifle");
		trap.soldier_Submachinegun = Prefab("Submachinegun");
		trap.soldier_Machinegun = Prefab("Machinegun");
		trap.vehicle_HalfTrack = Prefab("HalfTrack");
		trap.tank_Panzer5th = Prefab("Panzer5th");
		trap.tank_Panzer6th = Prefab("Panzer6th");
		trap.aircraft_Bf109 = Prefab("Bf109");
	}

	/// <summary>
	/// Builds a tagged object with a default sphere collider at 5, 0, 0, well inside the trap's
	/// radius of 20, so only its name and its tag decide whether the trap reacts.
	/// </summary>
	static void Intruder(string name, string tag)
	{
		GameObject o = Object(name, 5, 0, 0);
		o.tag = tag;
		o.AddComponent<SphereCollider>();
	}

	/// <summary>
	/// Returns the clone count for each prefab name in the order given, so a whole wave can be
	/// compared with one array.
	/// </summary>
	static int[] Spawned(params string[] names) => names.Select(n => Count(n + "(Clone)")).ToArray();

	[Fact]
	public void Trap_TheFirstOfOurForcesSpringsTheSoldierWaveOnce()
	{
		Trap(true, false, false);
		Intruder("US_Rifleman", "OurForces");
		Host.Frame(0.02f);
		// The soldier wave is 4 rifles, 3 submachine guns, 3 machine guns and 2 half-tracks, with
		// no tanks and no aircraft.
		Assert.Equal(new[] { 4, 3, 3, 2, 0, 0, 0 }, Spawned("Rifle", "Submachinegun", "Machinegun", "HalfTrack", "Panzer5th", "Panzer6th", "Bf109"));

		// A second intruder after the first must not spring the wave again, so the rifle count
		// stays at 4.
		Intruder("US_Sergeant", "OurForces");
		Host.Run(1);
		Assert.Equal(4, Count("Rifle(Clone)"));
		Host.Run(2.1f);
		// About 3.1 s after the trigger, the trap object itself is gone.
		Assert.Equal(0, Count("Trap"));
	}

	[Fact]
	public void Trap_TankAndAircraftWavesAddUpAndAircraftStartInTheAir()
	{
		Trap(false, true, true);
		Intruder("US_Tank", "OurForces");
		Host.Frame(0.02f);
		// The tank and aircraft flags still bring the 4, 3 and 3 infantry but no half-tracks. They
		// add one of each panzer and four Bf109s.
		Assert.Equal(new[] { 4, 3, 3, 0, 1, 1, 4 }, Spawned("Rifle", "Submachinegun", "Machinegun", "HalfTrack", "Panzer5th", "Panzer6th", "Bf109"));
		// Every aircraft clone starts at height 35.
		Assert.All(Host.Objects.Where(o => o.name == "Bf109(Clone)"), o => Assert.Equal(35, o.transform.position.y));
	}

	[Fact]
	public void Trap_IgnoresTheTwoBulletsAndOtherTags()
	{
		Trap(true, true, true);
		Intruder("US_Bullet_GI", "OurForces");
		Intruder("US_CASBullet_GI", "OurForces");
		Intruder("US_Rifleman", "Player");
		// Neither bullet name springs the trap, and neither does a Player tag. After 4 s nothing
		// has spawned and the trap is still there.
		Host.Run(4);
		Assert.Equal(0, Count("Rifle(Clone)"));
		Assert.Equal(1, Count("Trap"));
	}

	/// <summary>
	/// Builds a named projectile with an AudioSource, a collider of radius 1 and the three effect
	/// prefabs. The caller picks its kind by setting one of the is... flags on the returned
	/// component.
	/// </summary>
	static Ctrl_Bomb_TR Projectile(string name, float y, float z, Quaternion rotation)
	{
		GameObject o = Object(name, 0, y, z);
		o.transform.rotation = rotation;
		o.AddComponent<AudioSource>();
		o.AddComponent<SphereCollider>().radius = 1;
		Ctrl_Bomb_TR bomb = o.AddComponent<Ctrl_Bomb_TR>();
		bomb.explosion = Prefab("Explosion");
		bomb.deathZone = Prefab("DeathZone");
		bomb.explosionDecal = Prefab("Decal");
		return bomb;
	}

	[Fact]
	public void Bomb_FallsOntoTheGroundLeavesOneOfEachEffectAndIsGone()
	{
		// Land gives the bomb ground to hit. Built 20 up, it lands and leaves one of each effect
		// within the first second.
		Land();
		Projectile("Bomb", 20, 0, Quaternion.identity).isAircraftBomb = true;
		Host.Run(1);
		Assert.Equal(new[] { 1, 1, 1 }, Spawned("Explosion", "DeathZone", "Decal"));
		// After 1.5 s more, the bomb is gone and the effect counts are unchanged, so the impact
		// fires only once.
		Host.Run(1.5f);
		Assert.Equal(0, Count("Bomb"));
		Assert.Equal(new[] { 1, 1, 1 }, Spawned("Explosion", "DeathZone", "Decal"));
	}

	[Fact]
	public void TankShell_ExplodesOnTheOtherSideOnlyAndAnyProjectileGoesAfterTenSeconds()
	{
		Ctrl_Bomb_TR shell = Projectile("Shell", 100, 0, Quaternion.identity);
		shell.isTankHE = true;
		shell.isNotRandomPosition = true;
		// A Player unit at z 15 stands in the path before an Enemy unit at z 40. Both have a
		// collider of radius 3.
		foreach ((string tag, float z) in new[] { ("Player", 15f), ("Enemy", 40f) })
		{
			GameObject unit = Object(tag, 0, 100, z);
			unit.tag = tag;
			unit.AddComponent<SphereCollider>().radius = 3;
		}
		// At 0.1 s nothing has exploded. By 0.3 s exactly one explosion lies at the enemy, between
		// z 36 and 47, so the shell passed the Player unit.
		Host.Run(0.1f);
		Assert.Equal(0, Count("Explosion(Clone)"));
		Host.Run(0.2f);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.InRange(GameObject.Find("Explosion(Clone)").transform.position.z, 36, 47);

		// A rocket high above, with nothing to hit, is still there at 9.9 s and is gone by 10.1 s.
		Projectile("Rocket", 500, 0, Quaternion.identity).isRocket = true;
		Host.Run(9.9f);
		Assert.Equal(1, Count("Rocket"));
		Host.Run(0.2f);
		Assert.Equal(0, Count("Rocket"));
	}

	/// <summary>
	/// Builds an artillery shell at the given position, turned by yaw about the vertical axis.
	/// isEnemy picks its side, and it gets the same three effect prefabs as Projectile.
	/// </summary>
	static Ctrl_ArtilleryHE_TR Shell(bool isEnemy, float x, float y, float z, float yaw)
	{
		GameObject o = Object("ArtilleryHE", x, y, z);
		o.transform.rotation = Quaternion.Euler(0, yaw, 0);
		o.AddComponent<AudioSource>();
		o.AddComponent<SphereCollider>().radius = 1;
		Ctrl_ArtilleryHE_TR shell = o.AddComponent<Ctrl_ArtilleryHE_TR>();
		shell.isEnemy = isEnemy;
		shell.explosion = Prefab("Explosion");
		shell.deathZone = Prefab("DeathZone");
		shell.explosionDecal = Prefab("Decal");
		return shell;
	}

	[Fact]
	public void PlayerArtillery_SteersAfter800UnitsTowardTheFourthCompanysRallyPoint()
	{
		MissionScene.Build(1);
		// The player's shell aims at the 4th company's rally point. It is set far off toward +x
		// and +z, so a turn shows up in forward.x.
		Find<MissionPlayManager_TR>("MissionPlayManager_TR").point_PlayerRally_4thCompany = new Vector3(2000, 0, 2000);
		Transform shell = Shell(false, 0, 400, 0, 0).transform;
		Host.Run(2.8f);
		// After 2.8 s the shell has flown straight along z to between 700 and 800, with no
		// sideways heading.
		Assert.InRange(shell.position.z, 700, 800);
		Near(0, shell.forward.x, 0.001f);
		Host.Run(1.5f);
		// 1.5 s later it has turned toward +x and downward.
		Assert.True(shell.forward.x > 0.1f && shell.forward.y < -0.1f);
	}

	[Fact]
	public void EnemyArtillery_WaitsForAPlayerUnitThenSteersToWhereItWas()
	{
		MissionScene.Build(1);
		// Yaw 180 points the enemy shell along -z from z 3000.
		Transform shell = Shell(true, 1500, 400, 3000, 180).transform;
		Host.Run(0.9f);
		// With no player unit in place yet, the shell has not moved.
		Assert.Equal(3000, shell.position.z);

		Host.Run(4.5f);
		CombatManager_TR combat = Find<CombatManager_TR>("CombatManager_TR");
		// Once the mission holds two player transforms, the shell has passed below z 2000 and is
		// heading toward -x.
		Assert.Equal(2, combat.transform_Player.Count);
		Assert.True(shell.position.z < 2000 && shell.forward.x < -0.1f);
	}

	[Fact]
	public void ArtilleryShell_ExplodesOnceOnTheGround()
	{
		MissionScene.Build(1);
		// Built half a unit above the ground, the shell hits within 0.5 s and leaves each effect
		// exactly once.
		Shell(false, 0, 0.5f, 100, 0);
		Host.Run(0.5f);
		Assert.Equal(new[] { 1, 1, 1 }, Spawned("Explosion", "DeathZone", "Decal"));
	}

	[Fact]
	public void ArtilleryTargets_ZeroWithoutUnitsAndEachIndexKeepsItsUnit()
	{
		// The manager runs alone with no scene units. A Player-tagged prefab does not count, so
		// the result is 0.
		CombatManager_TR combat = Object("CombatManager_TR").AddComponent<CombatManager_TR>();
		Prefab("Prefab").tag = "Player";
		Assert.Equal(0, combat.Find_MyArtilleryTarget_Enemy());

		// With three Player units, each of 60 draws falls in 1 to 3, and together the draws reach
		// all three units.
		GameObject[] units = Enumerable.Range(0, 3).Select(i => Object("Unit" + i)).ToArray();
		foreach (GameObject unit in units) unit.tag = "Player";
		Dictionary<int, Transform> handedOut = new Dictionary<int, Transform>();
		for (int i = 0; i < 60; i++)
		{
			int id = combat.Find_MyArtilleryTarget_Enemy();
			Assert.InRange(id, 1, 3);
			handedOut[id] = combat.transform_Player[id];
		}
		Assert.Equal(3, handedOut.Values.Distinct().Count());

		// After unit 0 is destroyed and a frame passes, it is never returned again. Every index
		// handed out earlier still maps to the same transform, so the removal does not shift the
		// other indices.
		UnityEngine.Object.Destroy(units[0]);
		Host.Frame(0.02f);
		for (int i = 0; i < 30; i++) Assert.NotSame(units[0].transform, combat.transform_Player[combat.Find_MyArtilleryTarget_Enemy()]);
		Assert.All(handedOut, pair => Assert.Same(pair.Value, combat.transform_Player[pair.Key]));
	}

	[Fact]
	public void RocketLauncher_FiresOneRocketAboutEveryNineTenthsOfASecondFromItsPoints()
	{
		// The launcher is a child of an object that carries Ctrl_Tank_TR.
		GameObject tank = Object("Tank");
		tank.AddComponent<Ctrl_Tank_TR>();
		GameObject o = Object("RocketLauncher");
		o.transform.parent = tank.transform;
		RocketLauncher_TR launcher = o.AddComponent<RocketLauncher_TR>();
		launcher.rocket = Prefab("Rocket");
		// Reflection sets the eight public fields point_GenRocket1 to point_GenRocket8 to points
		// at x 1 to 8.
		for (int i = 1; i < 9; i++) typeof(RocketLauncher_TR).GetField("point_GenRocket" + i).SetValue(launcher, Object("point" + i, i, 0, 0).transform);

		// The rocket counts are checked at 0.8, 2.0 and 2.9 s: none, then two, then three.
		Host.Run(0.8f);
		Assert.Equal(0, Count("Rocket(Clone)"));
		Host.Run(1.2f);
		Assert.Equal(2, Count("Rocket(Clone)"));
		Host.Run(0.9f);
		Assert.Equal(3, Count("Rocket(Clone)"));
		// Every rocket appears within x 1 to 8, the span of the launch points.
		Assert.All(Host.Objects.Where(r => r.name == "Rocket(Clone)"), r => Assert.InRange(r.transform.position.x, 1, 8));
	}

	[Fact]
	public void Sounds_MusicLoopsEffectsPlayOnceAndGoAndPropellersSpin()
	{
		GameObject music = Object("MissionEffectManager_TR");
		AudioSource bgm = music.AddComponent<AudioSource>();
		music.AddComponent<MissionEffectManager_TR>().clip_GunfireBGM = new AudioClip("Gunfire");
		GameObject effect = Object("SoundEffect");
		AudioSource sound = effect.AddComponent<AudioSource>();
		effect.AddComponent<SoundEffect_TR>().time_Destroy = 2;
		Transform propeller = Object("Propeller").AddComponent<Propeller_TR>().transform;

		Host.Frame(0.02f);
		// After one frame the gunfire clip loops at volume 0.3, and the sound effect plays once
		// without looping.
		Assert.True(bgm.isPlaying && bgm.loop && bgm.clip.name == "Gunfire");
		Near(0.3f, bgm.volume);
		Assert.True(sound.isPlaying && !sound.loop);
		Host.Run(0.98f);
		// 1600 degrees a second: one second turns 4 times and 160 degrees.
		Near(160, propeller.localEulerAngles.z, 0.5f);
		// With time_Destroy set to 2, the sound effect object is gone by about 2.1 s.
		Host.Run(1.1f);
		Assert.Equal(0, Count("SoundEffect"));
	}
}
