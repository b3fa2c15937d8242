// Stand-in for the Unity engine (not the engine itself): the immediate-mode GUI. Nothing is painted;
// each call is recorded as one line of what the frame drew, which Host.drawn shows.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture (string name) { this.name = name; }
	}

	public class GUIContent
	{
		internal string text;

		public GUIContent (string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public bool richText;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState ();

		// No font metrics here: half the font size a character, 1.2 times it a line.
		public Vector2 CalcSize (GUIContent content)
		{
			return new Vector2 ((content.text ?? "").Length * fontSize * 0.5f, fontSize * 1.2f);
		}
	}

	public enum EventType { Repaint }

	// The stand-in runs OnGUI once a frame, and that one pass is the frame's repaint.
	public class Event
	{
		public static Event current { get; } = new Event ();

		public EventType type { get { return EventType.Repaint; } }
	}

	public static class GUI
	{
		internal static readonly List<string> lines = new List<string> ();

		static void Record (string kind, string what, Rect r)
		{
			lines.Add ($"{kind} {what} ({r.x:0},{r.y:0},{r.width:0},{r.height:0})");
		}

		static string Name (Texture image) { return image == null ? "-" : image.name; }

		// GUI rects run down from the top of the screen; a click is held with y up from the bottom.
		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			Record ("Button", Name (image), position);
			Vector3 m = Input.mousePosition;
			float y = Screen.height - m.y;
			return Input.clicked && m.x >= position.x && m.x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}

		public static void Label (Rect position, Texture image) { Record ("Label", Name (image), position); }

		public static void Label (Rect position, Texture image, GUIStyle style) { Record ("Label", Name (image), position); }

		public static void Label (Rect position, string text, GUIStyle style) { Record ("Label", "\"" + text + "\"", position); }

		public static void DrawTexture (Rect position, Texture image) { Record ("DrawTexture", Name (image), position); }

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Record ("DrawTexture", Name (image), position);
		}
	}
}

// The scripts name this namespace and use nothing from it.
namespace UnityEngine.UI { }
