// Stand-in for the engine's input (not the engine itself): the driver sets one frame's axes,
// buttons, typed text and click, and they are cleared when the frame ends.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		private static readonly HashSet<string> buttons = new HashSet<string>();
		internal static bool clicked;

		public static string inputString { get; private set; } = string.Empty;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

		public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		/// <summary>Presses a button for this frame; Enter also types "\r", as a keyboard does.</summary>
		public static void PressButton(string buttonName)
		{
			buttons.Add(buttonName);
			if (buttonName == "Enter")
				Type("\r");
		}

		public static void Type(string text) => inputString += text;

		/// <summary>Moves the mouse to a point on screen and clicks there this frame.</summary>
		public static void Click(Vector2 position)
		{
			Event.current.mousePosition = position;
			clicked = true;
		}

		internal static void EndFrame()
		{
			axes.Clear();
			buttons.Clear();
			inputString = string.Empty;
			clicked = false;
		}
	}
}
