// Stand-in for the Unity engine (not the engine itself): time, screen, application, input and the
// enums, with only the members and values that the game scripts, the example and the tests use.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		// The frame's seconds times timeScale, set by Host.Frame.
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor { get { return false; } }
		public static string persistentDataPath = Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "Assembly-CSharp")).FullName;
	}

	public enum KeyCode { A, B, D, E, M, P, Q, S, W, F9, F10, F11, F12 }

	public enum FontStyle { Bold, BoldAndItalic }

	public enum ScaleMode { StretchToFill }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		internal static bool clicked;

		// Pixels, y up from the bottom of the screen.
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey (KeyCode key) { return held.Contains (key) || pressed.Contains (key); }

		public static bool GetKeyDown (KeyCode key) { return pressed.Contains (key); }

		public static bool GetMouseButtonDown (int button) { return button == 0 && clicked; }
	}
}
