/*
 * Runs the _TR mission as MissionScene.Build lays it out, through Mission, which builds a numbered
 * mission and returns its play manager. Tests steer it with Host frames, key presses, screen
 * clicks and ClickGui presses on GUI buttons. They read the play manager's fields, clone counts,
 * drawn GUI calls, the current Scene and the save file. A scene load takes effect only when
 * SceneManager.Finish runs, so Scene is checked after a frame or after a ClickGui.
 * Advertisement.result and Application.platform are set before the step that reads them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The _TR mission as the example builds its scene: start, waves, command bar, rally points,
/// reinforcements, outcome, pause menu, result screen, intro and ending.
/// </summary>
public class MissionTests : SceneTest
{
	static MissionPlayManager_TR Mission(int missionNum)
	{
		MissionScene.Build(missionNum);
		return Find<MissionPlayManager_TR>("MissionPlayManager_TR");
	}

	/// <summary>
	/// Returns the position of the object GameObject.Find gives for that name.
	/// </summary>
	static Vector3 At(string name) => GameObject.Find(name).transform.position;

	[Fact]
	public void MissionStart_SavesTheMissionAndBringsTheFourCompaniesBesideTheBase()
	{
		Mission(3);
		Transform playerBase = GameObject.Find("point_PlayerBase").transform;
		playerBase.position = new Vector3(100, 0, 0);
		playerBase.rotation = Quaternion.Euler(0, 90, 0);
		// The companies appear between 0.9 s and 2.1 s after the start.
		Host.Run(0.9f);
		Assert.Equal(0, Count("Player_1stCompany(Clone)"));
		Host.Run(1.2f);

		// The first three companies have 10 units each and the 4th has 6.
		Assert.Equal(new[] { 10, 10, 10, 6 }, new[] { "1st", "2nd", "3rd", "4th" }.Select(c => Count("Player_" + c + "Company(Clone)")));
		// Facing +x, the base's right is -z and its back is -x.
		Near(0, Vector3.Distance(new Vector3(100, 0, 0), At("Player_1stCompany(Clone)")));
		// The 2nd and 3rd companies stand 600 and 1200 to the base's right. The 4th stands 600 to
		// the right and 600 back.
		Near(0, Vector3.Distance(new Vector3(100, 0, -600), At("Player_2ndCompany(Clone)")));
		Near(0, Vector3.Distance(new Vector3(100, 0, -1200), At("Player_3rdCompany(Clone)")));
		Near(0, Vector3.Distance(new Vector3(-500, 0, -600), At("Player_4thCompany(Clone)")));
		// The mission number is saved. The view stands 15 above the base, facing its forward,
		// pitched 15 degrees down.
		Assert.Contains("\"missionNumInfo\":3", File.ReadAllText(SaveFile));
		Transform view = GameObject.Find("MissionView_TR").transform;
		Near(0, Vector3.Distance(new Vector3(100, 15, 0), view.position));
		Near(-MathF.Sin(15 * MathF.PI / 180), view.forward.y);
		Near(MathF.Cos(15 * MathF.PI / 180), view.forward.x);
	}

	[Fact]
	public void EnemyWaves_EachLevelSpawnsOneWaveAtItsPoint()
	{
		MissionPlayManager_TR play = Mission(1);
		// The first level brings 20 tanks and 6 artillery on the first frame.
		Host.Frame(0.02f);
		Assert.Equal(20, Count("Enemy_Tank1(Clone)"));
		Assert.Equal(6, Count("Enemy_Artillery(Clone)"));

		// 20 enemy points bring one more wave of the same size, with its 20 tanks at z 2500.
		for (int i = 0; i < 20; i++) play.Add_MissionPoint_Enemy();
		Host.Run(1);
		Assert.Equal(40, Count("Enemy_Tank1(Clone)"));
		Assert.Equal(12, Count("Enemy_Artillery(Clone)"));
		Assert.Equal(20, Host.Objects.Count(o => o.name == "Enemy_Tank1(Clone)" && o.transform.position.z == 2500));
	}

	[Theory]
	[InlineData(2, "Enemy_Tank1", 7)]
	[InlineData(3, "Enemy_Tank2", 8)]
	[InlineData(4, "Enemy_Tank3", 9)]
	[InlineData(11, "Enemy_Tank3", 10)]
	public void EnemyWaves_TanksAndArtilleryGrowWithTheMission(int missionNum, string tank, int artillery)
	{
		Mission(missionNum);
		Host.Frame(0.02f);
		Assert.Equal(20, Count(tank + "(Clone)"));
		Assert.Equal(artillery, Count("Enemy_Artillery(Clone)"));
	}

	[Fact]
	public void EnemyWaves_KeyPForcesTheLastLevelAndTacticsFollowTheEnemyCount()
	{
		MissionPlayManager_TR play = Mission(1);
		Host.Frame(0.02f);
		// P brings a wave whose 20 tanks stand at z 1500. It appears two frames after the press.
		Host.Press(KeyCode.P);
		Host.Frame(0.02f);
		Host.Frame(0.02f);
		Assert.Equal(40, Count("Enemy_Tank1(Clone)"));
		Assert.Equal(20, Host.Objects.Count(o => o.name == "Enemy_Tank1(Clone)" && o.transform.position.z == 1500));

		// Back in level 1 nothing comes again; 40 to 59 points bring level 3 once.
		Host.Run(0.5f);
		Assert.Equal(40, Count("Enemy_Tank1(Clone)"));
		// 45 more points bring exactly one more wave of 20, and the enemy base moves to z 2000.
		for (int i = 0; i < 45; i++) play.Add_MissionPoint_Enemy();
		Host.Run(0.5f);
		Assert.Equal(60, Count("Enemy_Tank1(Clone)"));
		Assert.Equal(2000, play.point_EnemyBase.position.z);

		// Cases are (total_Enemy, tactic): 4 gives 1, 5 and 19 give 0, and 20 gives 2.
		foreach ((int enemies, int tactics) in new[] { (4, 1), (5, 0), (19, 0), (20, 2) })
		{
			play.total_Enemy = enemies;
			Host.Frame(0.02f);
			Assert.Equal(tactics, play.enemyTactics);
		}
	}

	[Fact]
	public void CommandBar_SelectsACompanySetsItsTacticAndTogglesTheMap()
	{
		MissionPlayManager_TR play = Mission(1);
		Host.Frame(0.02f);
		// The 1st company starts selected, shown by its green button.
		Assert.True(Drew("Button button_Player_Unit_1stCompanyGreen"));

		// 512 selects the 2nd company, and 1088 sets its tactic to 1. The other companies keep 0,
		// and the title and buttons switch to match.
		ClickGui(512, 964);
		ClickGui(1088, 964);
		Host.Frame(0.02f);
		Assert.Equal(2, play.selected_Company);
		Assert.Equal(new[] { 0, 1, 0, 0 }, new[] { play.tactics_1stCompany, play.tactics_2ndCompany, play.tactics_3rdCompany, play.tactics_4thCompany });
		Assert.True(Drew("Button button_Player_Unit_2ndCompanyGreen") && Drew("Button button_Player_Unit_1stCompany (") && Drew("Label image_SelectedCompanyTitle_2nd"));
		Assert.True(Drew("Button image_Defense (") && Drew("Button image_Attack_S") && Drew("Button image_Mobile_S"));

		// The map button at 141, 941 toggles mapViewSelected. It is off after one click and on
		// again after the next, with no frame needed in between.
		ClickGui(141, 941);
		Host.Frame(0.02f);
		Assert.False(play.mapViewSelected);
		Assert.True(Drew("Button button_MapView_S"));
		ClickGui(141, 941);
		Assert.True(play.mapViewSelected);
	}

	[Fact]
	public void RallyPoint_AClickOnTheGroundMovesTheSelectedCompanysFlagThere()
	{
		MissionPlayManager_TR play = Mission(1);
		Host.Run(0.1f);
		// A click 400 down in the screen's centre column lands on the ground ahead and sets the
		// 1st company's rally point.
		Host.Click(960, 400);
		Host.Run(0.04f);

		Assert.True(play.rallyPointIsIndicated_1stCompany);
		// The camera stands 15 above the base pitched 15 degrees down; this click looks 23.5 down.
		Near(0, play.point_PlayerRally_1stCompany.y);
		Near(34.5f, play.point_PlayerRally_1stCompany.z, 0.2f);
		FlagOfPlayerRally_TR flag = Host.Objects.Select(o => o.GetComponent<FlagOfPlayerRally_TR>()).First(f => f != null && f.companyAffilated == 1);
		Near(0, Vector3.Distance(play.point_PlayerRally_1stCompany, flag.transform.position));
		// The area label for this point reads 37m.
		Assert.True(Drew("Label \"area: 37m\""));
		Assert.False(play.rallyPointIsIndicated_2ndCompany);
	}

	[Fact]
	public void RallyPoint_ClicksOutsideThePlayAreaOrOffTheGroundChangeNothing()
	{
		MissionPlayManager_TR play = Mission(1);
		// The Player unit stands where the ground click in the test above lands, so the same click
		// now hits the unit.
		GameObject unit = new GameObject("Unit") { tag = "Player" };
		unit.transform.position = new Vector3(0, 0, 34.5f);
		unit.AddComponent<SphereCollider>().radius = 3;
		Host.Run(0.1f);

		// Left strip, above the area, sky inside the area, a unit on the ground.
		foreach ((float x, float y) in new[] { (100f, 400f), (960f, 990f), (960f, 960f), (960f, 400f) })
		{
			Host.Click(x, y);
			Host.Frame(0.02f);
		}
		Assert.False(play.rallyPointIsIndicated_1stCompany);

		// 640, 964 selects the 3rd company. The ground click at 1200, 400 then sets its rally
		// point and no other.
		ClickGui(640, 964);
		Host.Click(1200, 400);
		Host.Frame(0.02f);
		Assert.True(play.rallyPointIsIndicated_3rdCompany);
		Assert.False(play.rallyPointIsIndicated_1stCompany);
	}

	[Fact]
	public void Reinforcements_AfterFiveSecondsAnAdBringsFourAircraftAndHidesTheButtons()
	{
		Mission(1);
		// The reinforcement buttons appear between 4.9 and 5.1 s.
		Host.Run(4.9f);
		Assert.False(Drew("image_Reinforcements_CAS"));
		Host.Run(0.2f);
		Assert.True(Drew("Button image_Reinforcements_CAS") && Drew("Button image_Reinforcements_Bomber"));

		// 1408, 964 is the CAS button. Four aircraft arrive at once and every reinforcement button
		// is hidden. The Jet button is drawn again 15 s later.
		ClickGui(1408, 964);
		Assert.Equal(4, Count("Player_CAS(Clone)"));
		Host.Frame(0.02f);
		Assert.False(Drew("image_Reinforcements"));
		Host.Run(15);
		Assert.True(Drew("Button image_Reinforcements_Jet"));
	}

	[Fact]
	public void Reinforcements_FailedAdsGrantNothingSkippedAdsAndKeysDo()
	{
		Mission(1);
		Host.Run(5.1f);
		// A failed ad grants nothing, while a skipped one still brings four helicopters.
		Advertisement.result = ShowResult.Failed;
		ClickGui(1536, 964);
		Assert.Equal(0, Count("Player_Helicopter(Clone)"));
		Advertisement.result = ShowResult.Skipped;
		ClickGui(1536, 964);
		Assert.Equal(4, Count("Player_Helicopter(Clone)"));

		// S, M, A and B each add four units without an ad. M raises the helicopters to 8.
		foreach (KeyCode key in new[] { KeyCode.S, KeyCode.M, KeyCode.A, KeyCode.B })
		{
			Host.Press(key);
			Host.Frame(0.02f);
		}
		Assert.Equal(new[] { 4, 8, 4, 4 }, new[] { "CAS", "Helicopter", "Jet", "Bomber" }.Select(k => Count("Player_" + k + "(Clone)")));
	}

	[Fact]
	public void Reinforcements_RewardedAdsShowTheRewardedPlacement()
	{
		Mission(1);
		Host.Frame(0.02f);
		UnityAds_TR ads = Find<UnityAds_TR>("UnityAds_TR");
		// inMission and add_Jet choose the reward. The rewardedVideo placement is shown and four
		// jets arrive.
		ads.inMission = true;
		ads.add_Jet = true;
		ads.ShowRewardedAds();
		Assert.Equal("rewardedVideo", Advertisement.placementShown);
		Assert.Equal(4, Count("Player_Jet(Clone)"));
	}

	[Fact]
	public void Outcome_EightyEnemyPointsWinAndThirtyPlayerPointsLose()
	{
		MissionPlayManager_TR play = Mission(1);
		Host.Frame(0.02f);
		// 79 enemy points leave the mission running, and the 80th wins with status 1.
		for (int i = 0; i < 79; i++) play.Add_MissionPoint_Enemy();
		Host.Frame(0.02f);
		Assert.False(play.missionFinished);
		play.Add_MissionPoint_Enemy();
		Host.Frame(0.02f);
		Assert.True(play.missionFinished);
		Assert.Equal(1, play.missionStatus);

		Host.Reset();
		play = Mission(1);
		Host.Frame(0.02f);
		// In a fresh scene, 30 player points lose with status -1.
		for (int i = 0; i < 30; i++) play.Add_MissionPoint_Player();
		Host.Frame(0.02f);
		Assert.True(play.missionFinished);
		Assert.Equal(-1, play.missionStatus);
	}

	[Fact]
	public void Outcome_VictoryWinsTheSameFrameKeysDecideAndWavesStop()
	{
		MissionPlayManager_TR play = Mission(1);
		Host.Frame(0.02f);
		// With both limits met in the same frame, victory wins. No later wave spawns, so the tank
		// count stays at the first 20.
		for (int i = 0; i < 80; i++) play.Add_MissionPoint_Enemy();
		for (int i = 0; i < 30; i++) play.Add_MissionPoint_Player();
		Host.Run(0.5f);
		Assert.Equal(1, play.missionStatus);
		Assert.Equal(20, Count("Enemy_Tank1(Clone)"));

		// F10 and F12 set defeat and F9 and F11 set victory, each one overriding the last.
		foreach ((KeyCode key, int status) in new[] { (KeyCode.F10, -1), (KeyCode.F9, 1), (KeyCode.F12, -1), (KeyCode.F11, 1) })
		{
			Host.Press(key);
			Host.Frame(0.02f);
			Assert.Equal(status, play.missionStatus);
		}
	}

	[Fact]
	public void PauseMenu_PausesResumesAndGoesHome()
	{
		Mission(1);
		MissionClientManager_TR client = Find<MissionClientManager_TR>("MissionClientManager_TR");
		Host.Frame(0.02f);
		// 1856, 100 opens the pause menu. Time stops, so the companies due by about 2 s never
		// arrive.
		ClickGui(1856, 100);
		Host.Run(3);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Count("Player_1stCompany(Clone)"));
		Assert.True(Drew("DrawTexture image_MainTitle") && Drew("Button image_ReturnButton"));
		Assert.False(Drew("image_ExitButton"));

		// 960, 340 resumes and closes the menu.
		ClickGui(960, 340);
		Assert.Equal(1, Time.timeScale);
		Assert.False(client.menuOn);

		ClickGui(1856, 100);
		// 960, 664 goes to the main menu with the time scale back at 1.
		ClickGui(960, 664);
		Host.Frame(0.02f);
		Assert.Equal("MainMenu_TR", Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseMenu_RestartReloadsTheMissionAndExitShowsOnAndroidOnly()
	{
		// The exit button is drawn only on Android. 960, 502 restarts and reloads Mission_04_TR.
		Application.platform = RuntimePlatform.Android;
		Mission(4);
		Host.Frame(0.02f);
		ClickGui(1856, 100);
		Host.Frame(0.02f);
		Assert.True(Drew("Button image_ExitButton"));
		ClickGui(960, 502);
		Assert.Equal("Mission_04_TR", Scene);
	}

	[Fact]
	public void ResultScreen_ConfirmAfterVictoryLoadsTheNextMission()
	{
		Mission(1);
		Host.Frame(0.02f);
		// F11 forces victory, and the confirm button at 960, 893 loads the next mission.
		Host.Press(KeyCode.F11);
		Host.Run(0.5f);
		Assert.True(Drew("DrawTexture image_Victory"));
		ClickGui(960, 893);
		Assert.Equal("Mission_02_TR", Scene);
	}

	[Fact]
	public void ResultScreen_FinalVictoryEndsAndDefeatGoesToTheMenu()
	{
		// After mission 15 the confirm goes to MissionEnding_TR. After a defeat in mission 4 it
		// goes to MainMenu_TR.
		Mission(15);
		Host.Press(KeyCode.F11);
		Host.Run(0.5f);
		ClickGui(960, 893);
		Assert.Equal("MissionEnding_TR", Scene);

		Mission(4);
		Host.Press(KeyCode.F12);
		Host.Run(0.5f);
		Assert.True(Drew("DrawTexture image_Defeat"));
		ClickGui(960, 893);
		Assert.Equal("MainMenu_TR", Scene);
	}

	[Fact]
	public void LoadMissionScene_MapsItsNumbersAndLoadsNothingForOthers()
	{
		Mission(1);
		Host.Frame(0.02f);
		MissionClientManager_TR client = Find<MissionClientManager_TR>("MissionClientManager_TR");
		// -1 loads the ending, 0 the main menu, and 1 to 15 their two-digit missions. 16 and -2
		// load nothing, so the scene stays Mission_15_TR.
		foreach ((int num, string scene) in new[] { (-1, "MissionEnding_TR"), (0, "MainMenu_TR"), (7, "Mission_07_TR"), (15, "Mission_15_TR"), (16, "Mission_15_TR"), (-2, "Mission_15_TR") })
		{
			client.LoadMissionScene(num);
			Host.Frame(0.02f);
			Assert.Equal(scene, Scene);
		}
	}

	[Fact]
	public void MissionIntro_TakesTheTitleOfMissionsOneToFifteen()
	{
		// str_MissionIntro is a private instance field, so it is read through reflection.
		string Intro() => (string)typeof(MissionIntro_TR).GetField("str_MissionIntro", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.GetValue(Find<MissionIntro_TR>("MissionIntro_TR"));
		Mission(12);
		Host.Frame(0.02f);
		Assert.Equal("Mission 12", Intro());

		Host.Reset();
		Mission(16);
		Host.Frame(0.02f);
		// Mission 16 gets no title, so the field stays null.
		Assert.Null(Intro());
	}

	[Fact]
	public void Ending_GoesToTheMainMenuAfterTenSeconds()
	{
		// The ending loads MainMenu_TR between 9.9 and 10.1 s.
		new GameObject("MissionEnding_TR").AddComponent<MissionEnding_TR>();
		Host.Run(9.9f);
		Assert.NotEqual("MainMenu_TR", Scene);
		Host.Run(0.2f);
		Assert.Equal("MainMenu_TR", Scene);
	}
}
