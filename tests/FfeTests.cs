/*
 * Checks the _FFE menu, map, animation and effect components. Each test builds objects in code and
 * lets Host advance frames or seconds, hold keys and click. It then reads fields, positions, the
 * JSON in SaveFile and the GUI calls drawn in the last frame. The saved-progress tests write the
 * file before the data manager's first frame, because its values show up after that frame. The map
 * tests build MapView first, so a MainCamera exists, and they set selectedPart before a frame
 * because it picks which markers are drawn.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The _FFE parts: saved progress, ending, mission loader, main menu, map markers, soldier
/// animation, ground following, effect lifetimes and motion.
/// </summary>
public class FfeTests : SceneTest
{
	/// <summary>
	/// Adds a fresh MainDataManager_FFE to a new object. Calling it a second time is how a test
	/// makes a duplicate.
	/// </summary>
	static MainDataManager_FFE DataManager() => Object("MainDataManager_FFE").AddComponent<MainDataManager_FFE>();

	[Fact]
	public void SavedProgress_LoadsBothCampaignsOutlivesLoadsAndSavesBoth()
	{
		// After the first frame, both campaign numbers come from the file: 4 for the main campaign
		// and 2 for Italy.
		File.WriteAllText(SaveFile, "{\"missionNumInfo\":4,\"missionItalyNumInfo\":2}");
		MainDataManager_FFE data = DataManager();
		Host.Frame(0.02f);
		Assert.Equal((4, 2), (data.currentMissionNum, data.currentMissionItalyNum));

		// A scene load plus a second manager: afterwards only the first instance exists, so it
		// outlives the load and the newcomer goes.
		SceneManager.LoadScene("MainMenu_FFE");
		DataManager();
		Host.Run(0.1f);
		Assert.Same(data, Find<MainDataManager_FFE>("MainDataManager_FFE"));
		Assert.Equal(1, Count("MainDataManager_FFE"));

		data.currentMissionNum = 7;
		// Save writes both numbers as compact JSON, with missionNumInfo first.
		data.Save(1);
		Assert.Equal("{\"missionNumInfo\":7,\"missionItalyNumInfo\":2}", File.ReadAllText(SaveFile));
	}

	[Fact]
	public void SavedProgress_IgnoresAFileThatIsNotJsonAndTurnsAZeroIntoOne()
	{
		// Text that is not JSON leaves both numbers at 1.
		File.WriteAllText(SaveFile, "playerInfo");
		MainDataManager_FFE data = DataManager();
		Host.Frame(0.02f);
		Assert.Equal((1, 1), (data.currentMissionNum, data.currentMissionItalyNum));

		// Host.Reset clears the scene between the two cases. A stored 0 comes back as 1, while 5
		// is kept.
		Host.Reset();
		File.WriteAllText(SaveFile, "{\"missionNumInfo\":0,\"missionItalyNumInfo\":5}");
		data = DataManager();
		Host.Frame(0.02f);
		Assert.Equal((1, 5), (data.currentMissionNum, data.currentMissionItalyNum));
	}

	[Fact]
	public void Ending_ExitRewindsOnlyTheCampaignBeingPlayed()
	{
		MainDataManager_FFE data = DataManager();
		foreach (int italy in new[] { 0, 1 })
		{
			// A new ending manager is made each round, because the Exit click loads the main menu,
			// and that load removes every object not kept on load.
			Object("EndingManager_FFE").AddComponent<EndingManager_FFE>().image_Exit = new Texture("image_Exit");
			Host.Frame(0.02f);
			(data.currentMissionNum, data.currentMissionItalyNum, data.nowPlayingItaly) = (5, 3, italy);
			// Clicking the Exit image resets only the campaign chosen by nowPlayingItaly (0 for
			// the main one, 1 for Italy) to 1. The other keeps its value, and the file gets both.
			ClickGui(1776, 972);
			Assert.Equal("MainMenu_FFE", Scene);
			Assert.Equal(italy == 0 ? (1, 3) : (5, 1), (data.currentMissionNum, data.currentMissionItalyNum));
			Assert.Equal(italy == 0 ? "{\"missionNumInfo\":1,\"missionItalyNumInfo\":3}" : "{\"missionNumInfo\":5,\"missionItalyNumInfo\":1}", File.ReadAllText(SaveFile));
		}
	}

	[Fact]
	public void MissionLoader_MapsBothCampaignsAndLoadsNothingOutsideThem()
	{
		MissionSceneLoader_FFE loader = Object("MissionSceneLoader_FFE").AddComponent<MissionSceneLoader_FFE>();
		// Each case gives the mission number, the Italy value and the expected scene. Italy value
		// 2 picks the Italy scenes and 0 the main ones, with two-digit names. The cases 16 with 0,
		// 0 with 0, and 7 with 1 load nothing, so the scene stays the one loaded before them.
		foreach ((int num, int italy, string scene) in new[] { (15, 0, "Mission_15_FFE"), (6, 2, "Mission_Italy_06_FFE"), (16, 0, "Mission_Italy_06_FFE"), (0, 0, "Mission_Italy_06_FFE"), (7, 1, "Mission_Italy_06_FFE"), (1, 0, "Mission_01_FFE") })
		{
			loader.LoadMissionScene(num, italy);
			Host.Frame(0.02f);
			Assert.Equal(scene, Scene);
		}
	}

	[Fact]
	public void MainMenu_CameraEasesToTheClientsAnchorAndMusicFollowsTheSoundSwitch()
	{
		MainClientUI_FFE ui = Object("MainClientUI_FFE").AddComponent<MainClientUI_FFE>();
		Ctrl_MainView_FFE view = Object("MainView").AddComponent<Ctrl_MainView_FFE>();
		view.point_MainClientView = Object("MainClientView").transform;
		view.point_MissionSelectionClientView = Object("MissionSelectionClientView", 100, 0, 0).transform;
		view.point_MissionSelectionClientView.rotation = Quaternion.Euler(0, 90, 0);
		view.point_MissionSelectionItalyClientView = Object("MissionSelectionItalyClientView", 0, 0, 100).transform;
		GameObject bgm = Object("MainBGM");
		AudioSource music = bgm.AddComponent<AudioSource>();
		bgm.AddComponent<MainBGM_FFE>().clip_SoundBGM = new AudioClip("Title");
		GameObject button = Object("ButtonSound");
		AudioSource click = button.AddComponent<AudioSource>();
		button.AddComponent<ButtonSound_FFE>();

		// mainClient 1 sends the view to the mission-selection anchor at x 100, turned to face +x.
		// After 3 s it is there.
		ui.mainClient = 1;
		Host.Run(3);
		Near(100, view.transform.position.x, 0.1f);
		Near(1, view.transform.forward.x, 0.01f);
		// With signal_HideClientImages set, switching to mainClient 2 leaves the view where it is.
		ui.signal_HideClientImages = 1;
		ui.mainClient = 2;
		Host.Run(1);
		Near(100, view.transform.position.x, 0.1f);

		// The title music loops at full volume. Turning soundOn off drops it to 0 by the next
		// frame, and the button sound plays only when PlayButtonSound is called.
		Assert.True(music.isPlaying && music.loop && music.volume == 1);
		ui.soundOn = false;
		Host.Frame(0.02f);
		Assert.Equal(0, music.volume);
		Assert.False(click.isPlaying);
		button.GetComponent<ButtonSound_FFE>().PlayButtonSound();
		Assert.True(click.isPlaying);
	}

	/// <summary>
	/// Makes a MainCamera named MissionView_FFE before the operation manager, which the markers
	/// need for drawing.
	/// </summary>
	static OperationManager_FFE MapView()
	{
		GameObject view = Object("MissionView_FFE");
		view.tag = "MainCamera";
		view.AddComponent<Camera>();
		return Object("OperationManager_FFE").AddComponent<OperationManager_FFE>();
	}

	static void AreaFlag(string area, float x, float z)
	{
		AreaFlag_FFE flag = Object(area, x, 0, z).AddComponent<AreaFlag_FFE>();
		flag.str_Area = area;
		flag.image_AreaFlag = new Texture("image_AreaFlag");
	}

	[Fact]
	public void MapMarkers_DrawByPartInFrontOfTheViewAndInsideTheMargins()
	{
		OperationManager_FFE ops = MapView();
		// Hill lies ahead of the view, Behind lies on the other side at z -100, and Edge sits at x
		// 95. The test expects Edge to fall outside the margins.
		AreaFlag("Hill", 0, 100);
		AreaFlag("Behind", 0, -100);
		AreaFlag("Edge", 95, 100);
		// The checkpoint is built while count_CheckPoint is 3, and the count becomes 4 after one
		// frame. The later label is still #3.
		ops.count_CheckPoint = 3;
		Object("Checkpoint", 10, 0, 100).AddComponent<CheckpointFlag_FFE>().image_CheckpointFlag = new Texture("image_CheckpointFlag");
		Object("Exploded", -10, 0, 100).AddComponent<ExplodedPosition_FFE>().image_ExplodedPosition = new Texture("image_ExplodedPosition");
		Host.Frame(0.02f);
		ops.count_CheckPoint = 4;

		// Part 2 draws the area flags with their labels, the checkpoint number and the exploded
		// position. Part 1 draws only the checkpoint flag, and part 0 draws nothing at all.
		ops.selectedPart = 2;
		Host.Frame(0.02f);
		Assert.True(Drew("Button image_AreaFlag") && Drew("Label \"Hill\"") && Drew("Label \"#3\"") && Drew("DrawTexture image_ExplodedPosition"));
		Assert.False(Drew("Behind") || Drew("Edge"));
		ops.selectedPart = 1;
		Host.Frame(0.02f);
		Assert.True(Drew("DrawTexture image_CheckpointFlag"));
		Assert.False(Drew("Hill") || Drew("image_ExplodedPosition"));
		ops.selectedPart = 0;
		Host.Frame(0.02f);
		Assert.Empty(Host.Drawn);

		// The exploded-position marker lasts about 60 s of simulated time. It is still there at
		// 59.98 s and gone at 60.08 s.
		Host.Run(59.9f);
		Assert.Equal(1, Count("Exploded"));
		Host.Run(0.1f);
		Assert.Equal(0, Count("Exploded"));
	}

	[Fact]
	public void InfantryFlags_FollowTheAllocatedPositionOntoTheGroundWithTheirLabelAndImage()
	{
		OperationManager_FFE ops = MapView();
		Land();
		Infantry_1st_PositionFlag_FFE first = Object("1st").AddComponent<Infantry_1st_PositionFlag_FFE>();
		(first.image_Flag, first.image_1stInfantryFlag) = (new Texture("image_Flag"), new Texture("image_1stInfantryFlag"));
		Infantry_2nd_PositionFlag_FFE second = Object("2nd").AddComponent<Infantry_2nd_PositionFlag_FFE>();
		(second.image_Flag, second.image_2ndInfantryFlag) = (new Texture("image_Flag"), new Texture("image_2ndInfantryFlag"));
		(ops.signal_1stInfantryAllocated, ops.selected1stInfantryPosition) = (1, new Vector3(10, 20, 100));
		(ops.signal_2ndInfantryAllocated, ops.selected2ndInfantryPosition) = (1, new Vector3(-10, 20, 100));

		// With both allocation signals set, each flag takes its chosen x and z, and y drops below
		// 20 onto the land. Part 1 draws the shared flag image with the company labels. Part 2
		// swaps it for each company's own image.
		ops.selectedPart = 1;
		Host.Frame(0.02f);
		Assert.Equal((10, 100), (first.transform.position.x, first.transform.position.z));
		Assert.Equal((-10, 100), (second.transform.position.x, second.transform.position.z));
		Assert.InRange(first.transform.position.y, 0, 19.9f);
		Assert.True(Drew("Label \"1st C.\"") && Drew("Label \"2nd C.\"") && Drew("DrawTexture image_Flag"));
		ops.selectedPart = 2;
		Host.Frame(0.02f);
		Assert.True(Drew("DrawTexture image_1stInfantryFlag") && Drew("DrawTexture image_2ndInfantryFlag"));
		Assert.False(Drew("image_Flag"));
	}

	[Fact]
	public void SoldierAnimation_PlaysTheStateOfTheSoldiersStatus()
	{
		// The soldier's animator script sits on a child of the soldier, while the observer's
		// shares the observer's object.
		Ctrl_Soldier_FFE soldier = Object("Soldier").AddComponent<Ctrl_Soldier_FFE>();
		GameObject body = Object("Body");
		body.transform.parent = soldier.transform;
		Animator animator = body.AddComponent<Animator>();
		body.AddComponent<SoldierAnimator_FFE>();
		Ctrl_FrontObserver_FFE observer = Object("Observer").AddComponent<Ctrl_FrontObserver_FFE>();
		Animator observerAnimator = observer.gameObject.AddComponent<Animator>();
		observer.gameObject.AddComponent<FOAnimator_FFE>();

		// Before any status is set, the soldier plays the combat idle.
		Host.Frame(0.02f);
		Assert.Equal("Infantry_Combat_Idle", animator.state);
		// Cases are (live, status, expected state). Status 5 crouches and shoots, and 9 walks on
		// guard. Status 12 plays death C even when live, and live 0 plays death C whatever the
		// status.
		foreach ((int live, int status, string state) in new[] { (1, 5, "Infantry_Crouch_Shoot"), (1, 9, "Infantry_Guard_Walk"), (0, 12, "Infantry_Death_C"), (1, 12, "Infantry_Death_C"), (0, 3, "Infantry_Death_C") })
		{
			(soldier.signal_IsLive, soldier.signal_SoldierStatus) = (live, status);
			(observer.signal_IsLive, observer.signal_SoldierStatus) = (live, status);
			Host.Frame(0.02f);
			Assert.Equal(state, animator.state);
			Assert.Equal(state, observerAnimator.state);
		}
	}

	[Fact]
	public void SoldierAnimation_APropKeepsTheFirstPoseOfItsAction()
	{
		Ctrl_Soldier_FFE soldier = Object("Soldier").AddComponent<Ctrl_Soldier_FFE>();
		soldier.signal_SoldierStatus = 2;
		// A prop child with init_Affiliation 1 takes its pose from init_Action, not from the
		// parent's status 2. Action 1 is crouch idle, 8 is guard run and 13 is death D.
		foreach ((int action, string state) in new[] { (1, "Infantry_Crouch_Idle"), (8, "Infantry_Guard_Run"), (13, "Infantry_Death_D") })
		{
			GameObject prop = Object("Prop" + action);
			prop.transform.parent = soldier.transform;
			Animator animator = prop.AddComponent<Animator>();
			SoldierAnimator_FFE script = prop.AddComponent<SoldierAnimator_FFE>();
			(script.init_Affiliation, script.init_Action) = (1, action);
			Host.Run(0.1f);
			Assert.Equal(state, animator.state);
		}
	}

	[Fact]
	public void GroundFollowing_DropsOnceOrEasesOntoLand()
	{
		// Crate and Turned follow the land through AttachToLand_FFE, while Point uses Point_FFE.
		Land();
		Transform crate = Object("Crate", 5, 40, 5).AddComponent<AttachToLand_FFE>().transform;
		Transform point = Object("Point", 50, 40, 5).AddComponent<Point_FFE>().transform;
		Transform turned = Object("Turned", -5, 40, 5).AddComponent<AttachToLand_FFE>().transform;
		turned.rotation = Quaternion.Euler(0, 90, 0);
		// After one frame the crate is at 0, and Turned has forward pointing up and right along
		// -z. The point has only eased from 40 to about 36.
		Host.Frame(0.02f);
		Near(0, crate.position.y);
		Near(1, turned.forward.y);
		Near(-1, turned.right.z);
		Near(36, point.position.y);

		// Raised back to 10, the crate stays there for 5 s, so it drops only once. Over the same 5
		// s the point eases all the way to 0.
		crate.position = new Vector3(5, 10, 5);
		Host.Run(5);
		Near(10, crate.position.y);
		Near(0, point.position.y);
	}

	[Fact]
	public void GroundFollowing_NeitherMovesOnOtherColliders()
	{
		Land();
		// The rock box spans heights 0 to 10 at x 1000. Over it neither component moves, so both
		// stay at 40.
		Object("Rock", 1000, 5, 0).AddComponent<BoxCollider>().size = new Vector3(40, 10, 40);
		Transform crate = Object("Crate", 1000, 40, 0).AddComponent<AttachToLand_FFE>().transform;
		Transform point = Object("Point", 1005, 40, 0).AddComponent<Point_FFE>().transform;
		Host.Run(1);
		Assert.Equal((40, 40), (crate.position.y, point.position.y));
	}

	[Fact]
	public void EffectLifetimes_DeathZonesBurningHolesAndTimers()
	{
		SphereCollider zone = Object("DeathZone").AddComponent<SphereCollider>();
		zone.gameObject.AddComponent<DeathZone_FFE>();
		SphereCollider artilleryZone = Object("ArtilleryDeathZone").AddComponent<SphereCollider>();
		artilleryZone.gameObject.AddComponent<DeathZone_FFE>().isArtilleryDeathZone = 1;
		AudioSource burning = Object("Burning").AddComponent<AudioSource>();
		burning.gameObject.AddComponent<BurningEffect_FFE>().clip_Explosion = new AudioClip("Explosion");
		Object("Hole").AddComponent<ExplosionHole_FFE>();
		Object("Timer").AddComponent<DestroyByTime>().time = 2;

		// Over 24 frames (0.48 s), the plain zone's radius stays within 1 to 55 and the artillery
		// zone's within 1 to 105. At some point the artillery zone exceeds 55.
		float widest = 0;
		for (int i = 0; i < 24; i++)
		{
			Host.Frame(0.02f);
			Assert.InRange(zone.radius, 1, 55);
			Assert.InRange(artilleryZone.radius, 1, 105);
			widest = System.Math.Max(widest, artilleryZone.radius);
		}
		Assert.True(widest > 55);
		Assert.True(burning.isPlaying);
		// By 0.54 s both death zones are gone.
		Host.Run(0.06f);
		Assert.Equal(0, Count("DeathZone") + Count("ArtilleryDeathZone"));
		// The 2-second timer is still there at 1.94 s and gone at 2.04 s.
		Host.Run(1.4f);
		Assert.Equal(1, Count("Timer"));
		Host.Run(0.1f);
		Assert.Equal(0, Count("Timer"));
		// The burning effect ends between 59.94 and 60.04 s. The hole outlives it and is gone
		// within 30 s more.
		Host.Run(57.9f);
		Assert.Equal((1, 1), (Count("Burning"), Count("Hole")));
		Host.Run(0.1f);
		Assert.Equal((0, 1), (Count("Burning"), Count("Hole")));
		Host.Run(30);
		Assert.Equal(0, Count("Hole"));
	}

	[Fact]
	public void Motion_IntroAircraftEndingGroupAndTurretMoveAtTheirSpeeds()
	{
		Transform intro = Object("Intro").AddComponent<IntroMove_FFE>().transform;
		Transform aircraft = Object("Aircraft").AddComponent<MainAircraft_FFE>().transform;
		Transform group = Object("Group").AddComponent<EndingGroup_FFE>().transform;
		Transform turret = Object("Turret").AddComponent<MainTankTurret>().transform;
		// After 1 s the intro has moved 15 along z, the aircraft about 300 and the group 3.75.
		Host.Run(1);
		Near(15, intro.position.z, 0.1f);
		Near(300, aircraft.position.z, 1);
		Near(3.75f, group.position.z, 0.01f);
		// By 5.04 s the turret has turned to 12.5 degrees of yaw, and it holds there for 10 s
		// more. By then the aircraft object is gone.
		Host.Run(4.04f);
		Near(12.5f, turret.localEulerAngles.y, 0.1f);
		Host.Run(10);
		Near(12.5f, turret.localEulerAngles.y, 0.1f);
		Assert.Equal(0, Count("Aircraft"));
	}

	[Fact]
	public void Motion_EndingViewMovesAndTurnsWithItsKeys()
	{
		Transform view = Object("EndingView").AddComponent<EndingView_FFE>().transform;
		// Holds a key down for exactly one second of frames, then releases it.
		void Hold(KeyCode key)
		{
			Host.Hold(key, true);
			Host.Run(1);
			Host.Hold(key, false);
		}
		// W and S move the view 7.5 forward and back, E and Q move it 15 sideways, and D and A
		// turn it 25 degrees. After D, W moves along the turned forward, so x gains 7.5 × sin 25°.
		Hold(KeyCode.W);
		Near(7.5f, view.position.z);
		Hold(KeyCode.S);
		Near(0, view.position.z);
		Hold(KeyCode.E);
		Near(15, view.position.x);
		Hold(KeyCode.Q);
		Near(0, view.position.x);
		Hold(KeyCode.D);
		Near(25, view.localEulerAngles.y);
		Hold(KeyCode.W);
		Near(7.5f * System.MathF.Sin(25 * System.MathF.PI / 180), view.position.x);
		Hold(KeyCode.A);
		Near(0, view.localEulerAngles.y % 360);
	}
}
