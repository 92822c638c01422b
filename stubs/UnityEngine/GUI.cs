// Stand-in for the engine's immediate-mode GUI (not the engine itself). Nothing is drawn: every call
// of a frame is recorded with its rect on screen (group offsets applied) and its text or texture
// name, for the driver to print or a test to read. A button is true on the frame of a click inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public sealed class Drawn
		{
			public string kind;
			public Rect rect;
			public string text;
		}

		/// <summary>What the last frame's OnGUI calls drew, in order.</summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();
		private static readonly Stack<Vector2> groups = new Stack<Vector2>();

		public static GUISkin skin { get; set; }

		internal static void BeginFrame()
		{
			drawn.Clear();
			groups.Clear();
		}

		/// <summary>Where the innermost open group starts on screen.</summary>
		private static Vector2 Offset => groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);

		private static Rect Record(string kind, Rect position, string text)
		{
			var offset = Offset;
			var rect = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			drawn.Add(new Drawn { kind = kind, rect = rect, text = text });
			return rect;
		}

		public static void Label(Rect position, string text) => Record("Label", position, text);

		public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text);

		public static bool Button(Rect position, string text, GUIStyle style) => Clicked(Record("Button", position, text));

		public static bool Button(Rect position, Texture image) => Clicked(Record("Button", position, image?.name));

		private static bool Clicked(Rect rect) => Input.clicked && rect.Contains(Event.current.mousePosition);

		public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, image?.name);

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) => Record("Texture", position, image?.name);

		public static void BeginGroup(Rect position) => groups.Push(new Vector2(Offset.x + position.x, Offset.y + position.y));

		public static void EndGroup() => groups.Pop();
	}

	public sealed class GUISkin : Object
	{
		private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		/// <summary>A blank skin holds every style name.</summary>
		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.TryGetValue(styleName, out var style))
				styles[styleName] = style = new GUIStyle();
			return style;
		}
	}

	public sealed class GUIStyle
	{
		public int fontSize { get; set; }
	}

	public sealed class Event
	{
		public static readonly Event current = new Event();

		/// <summary>Where the mouse is on screen; the driver moves it.</summary>
		public Vector2 mousePosition { get; set; }
	}
}
