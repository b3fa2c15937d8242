using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part of a scene load for the _TR missions: builds the objects that a
/// Mission_NN_TR scene holds, named as the scripts find them, and the MissionEnding_TR object. Art
/// and sound are blank placeholders named after their fields; other scenes load empty.
/// </summary>
public static class MissionScene
{
	/// <summary>
	/// Builds each scene the game loads from now on, and loads the first mission.
	/// </summary>
	public static void Start()
	{
		SceneManager.sceneLoaded += Build;
		SceneManager.LoadScene("Mission_01_TR");
		Host.Frame(0.02f);
	}

	static void Build(Scene scene)
	{
		if (scene.name == "MissionEnding_TR")
		{
			new GameObject("MissionEnding_TR").AddComponent<MissionEnding_TR>();
		}
		else if (scene.name.Length == 13 && scene.name.StartsWith("Mission_") && scene.name.EndsWith("_TR") && int.TryParse(scene.name.Substring(8, 2), out int num))
		{
			Build(num);
		}
	}

	public static void Build(int missionNum)
	{
		GameObject land = new GameObject("Land") { tag = "Land" };
		land.transform.position = new Vector3(0, -5, 0);
		land.AddComponent<BoxCollider>().size = new Vector3(100000, 10, 100000);

		MissionPlayManager_TR play = new GameObject("MissionPlayManager_TR").AddComponent<MissionPlayManager_TR>();
		play.thisMissionNum = missionNum;
		play.isFinalMission = missionNum == 15;
		play.point_PlayerBase = Point("point_PlayerBase", 0);
		play.point_EnemyBase = Point("point_EnemyBase", 3000);
		play.point_Level_1 = Point("point_Level_1", 3000);
		play.point_Level_2 = Point("point_Level_2", 2500);
		play.point_Level_3 = Point("point_Level_3", 2000);
		play.point_Level_4 = Point("point_Level_4", 1500);
		play.unit_Player_1stCompany = Prefab("Player_1stCompany", "Player");
		play.unit_Player_2ndCompany = Prefab("Player_2ndCompany", "Player");
		play.unit_Player_3rdCompany = Prefab("Player_3rdCompany", "Player");
		play.unit_Player_4thCompany = Prefab("Player_4thCompany", "Player");
		play.unit_Player_CAS = Prefab("Player_CAS", "Player");
		play.unit_Player_Helicopter = Prefab("Player_Helicopter", "Player");
		play.unit_Player_Jet = Prefab("Player_Jet", "Player");
		play.unit_Player_Bomber = Prefab("Player_Bomber", "Player");
		play.unit_Enemy_Tank1 = Prefab("Enemy_Tank1", "Enemy");
		play.unit_Enemy_Tank2 = Prefab("Enemy_Tank2", "Enemy");
		play.unit_Enemy_Tank3 = Prefab("Enemy_Tank3", "Enemy");
		play.unit_Enemy_Artillery = Prefab("Enemy_Artillery", "Enemy");
		Blank(play);

		Blank(new GameObject("MissionClientManager_TR").AddComponent<MissionClientManager_TR>());
		new GameObject("MissionIntro_TR").AddComponent<MissionIntro_TR>();
		GameObject view = new GameObject("MissionView_TR") { tag = "MainCamera" };
		view.AddComponent<MissionView_TR>();
		view.AddComponent<Camera>();
		new GameObject("CombatManager_TR").AddComponent<CombatManager_TR>();
		new GameObject("MainDataManager_FFE").AddComponent<MainDataManager_FFE>();
		// UnityAds_TR outlives its scene, so the first copy serves every mission.
		if (GameObject.Find("UnityAds_TR") == null)
		{
			new GameObject("UnityAds_TR").AddComponent<UnityAds_TR>();
		}
		GameObject effects = new GameObject("MissionEffectManager_TR");
		effects.AddComponent<AudioSource>();
		Blank(effects.AddComponent<MissionEffectManager_TR>());

		for (int company = 1; company < 5; company++)
		{
			FlagOfPlayerRally_TR flag = new GameObject("FlagOfPlayerRally_TR").AddComponent<FlagOfPlayerRally_TR>();
			flag.companyAffilated = company;
			flag.str_Area = "area";
			Blank(flag);
		}
	}

	static Transform Point(string name, float z)
	{
		GameObject point = new GameObject(name);
		point.transform.position = new Vector3(0, 0, z);
		return point.transform;
	}

	// A unit prefab: an inactive object with a collider, which Instantiate copies.
	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name) { tag = tag };
		prefab.AddComponent<SphereCollider>().radius = 2;
		prefab.SetActive(false);
		return prefab;
	}

	// Sets every empty texture and clip field to a blank placeholder named after the field.
	static void Blank(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			if (field.FieldType == typeof(Texture) && field.GetValue(script) == null) field.SetValue(script, new Texture(field.Name));
			if (field.FieldType == typeof(AudioClip) && field.GetValue(script) == null) field.SetValue(script, new AudioClip(field.Name));
		}
	}
}
