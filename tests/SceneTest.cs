using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene of the engine stand-in with its own save folder.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly string dataPath = Directory.CreateTempSubdirectory().FullName;

	protected SceneTest()
	{
		Host.Reset();
		Application.persistentDataPath = dataPath;
	}

	public void Dispose()
	{
		Host.Reset();
		Directory.Delete(dataPath, true);
	}

	protected string SaveFile => Path.Combine(dataPath, "playerInfo.dat");

	protected static void Near(float expected, float actual, float tolerance = 0.01f) => Assert.InRange(actual, expected - tolerance, expected + tolerance);

	protected static string Scene => SceneManager.GetActiveScene().name;

	protected static int Count(string name) => Host.Objects.Count(o => o.name == name);

	protected static bool Drew(string what) => Host.Drawn.Any(line => line.Contains(what));

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	protected static GameObject Object(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	protected static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		return prefab;
	}

	// Ground tagged Land whose top lies at y = 0.
	protected static GameObject Land()
	{
		GameObject land = Object("Land", 0, -5, 0);
		land.tag = "Land";
		land.AddComponent<BoxCollider>().size = new Vector3(100000, 10, 100000);
		return land;
	}

	// A click for one frame at a GUI point (y down from the top), as a player taps a button.
	protected static void ClickGui(float x, float guiY)
	{
		Host.Click(x, Screen.height - guiY);
		Host.Frame(0.02f);
	}
}
