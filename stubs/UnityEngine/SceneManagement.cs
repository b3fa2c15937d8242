// Stand-in for the Unity engine (not the engine itself): scene loading. There are no scene files; at
// the end of the frame every object not kept by DontDestroyOnLoad goes, the scene takes the new name
// and sceneLoaded tells the host, which builds that scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		internal static Scene active;
		internal static string pending;

		public static event Action<Scene> sceneLoaded;

		public static void LoadScene (string sceneName) { pending = sceneName; }

		public static Scene GetActiveScene () { return active; }

		internal static void Finish ()
		{
			if (pending == null) return;
			foreach (GameObject o in Host.objects.ToArray ())
				if (!o.keepOnLoad) Host.Remove (o);
			active = new Scene { name = pending };
			pending = null;
			sceneLoaded?.Invoke (active);
		}

		internal static void Reset ()
		{
			active = new Scene ();
			pending = null;
			sceneLoaded = null;
		}
	}
}
