// The short example that does the engine's part: it builds the scene, runs the frames, applies the
// typed commands, one a line, and prints what the last frame drew.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>Game time run after each command before the screen is printed.</summary>
	public const float CommandSeconds = 1f;

	public static void Main()
	{
		BuildScene();
		Engine.Run(CommandSeconds);
		Console.Write(ScreenText());
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			Command(line);
			Console.Write(ScreenText());
		}
		// The end of input closes the game, which saves the settings as quitting does.
		if (!Application.quitting)
			PlayerPrefs.Save();
	}

	/// <summary>The scene as the engine's scene file holds it.</summary>
	public static Menu BuildScene()
	{
		foreach (var name in new[] { "Particles", "EvilParticles", "DruidParticles1", "DruidParticles2", "DruidParticles3" })
			new GameObject(name).AddComponent<ParticleSystem>();
		new GameObject("SteamManager").AddComponent<SteamManager>();
		var menu = new GameObject("Menu").AddComponent<Menu>();
		menu.messageSkin = new GUISkin();
		return menu;
	}

	/// <summary>
	/// Applies one command on one frame, then runs the game on for CommandSeconds; "wait SECONDS" only
	/// runs the game on for that long.
	/// </summary>
	public static void Command(string line)
	{
		var parts = line.Trim().Split(' ', 2);
		var argument = parts.Length > 1 ? parts[1] : string.Empty;
		switch (parts[0])
		{
			case "up":
			case "down":
				Input.SetAxis("Vertical", parts[0] == "up" ? 1 : -1);
				break;
			case "left":
			case "right":
				Input.SetAxis("Horizontal", parts[0] == "right" ? 1 : -1);
				break;
			case "enter":
				Input.PressButton("Enter");
				break;
			case "back":
				Input.PressButton("Back");
				break;
			case "backspace":
				Input.Type("\b");
				break;
			case "type":
				Input.Type(argument);
				break;
			case "click":
				var button = GUI.drawn.FirstOrDefault(d => d.kind == "Button" && d.text != null && d.text.StartsWith(argument, StringComparison.Ordinal));
				if (button == null)
				{
					Console.WriteLine("No button starts with " + argument);
					return;
				}
				Input.Click(new Vector2(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2));
				break;
			case "wait":
				Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
				return;
			default:
				Console.WriteLine("Unknown command: " + line);
				return;
		}
		Engine.RunFrame();
		Engine.Run(CommandSeconds);
	}

	/// <summary>
	/// Every label and button of the last frame, top to bottom, a texture button by its texture's
	/// name, "&gt;" where the selector is drawn, then the names of the textures drawn.
	/// </summary>
	public static string ScreenText()
	{
		var shown = GUI.drawn.Where(d => d.kind != "Texture" && !string.IsNullOrEmpty(d.text)).ToList();
		var selectors = GUI.drawn.Where(d => d.kind == "Texture" && d.text == "selector").ToList();
		var rows = shown.Select(d => (d.rect, text: d.text.Replace("\n", " ").Trim())).ToList();
		foreach (var selector in selectors)
		{
			// The selector is drawn just to the left of its entry, a few pixels below the entry's top.
			int entry = rows.FindIndex(r => selector.rect.y - r.rect.y >= 0 && selector.rect.y - r.rect.y < 20
				&& r.rect.x - selector.rect.x > 0 && r.rect.x - selector.rect.x <= 40);
			if (entry >= 0)
				rows[entry] = (rows[entry].rect, "> " + rows[entry].text);
			else
				rows.Add((selector.rect, ">"));
		}
		var text = new StringBuilder("----\n");
		foreach (var row in rows.OrderBy(r => r.rect.y))
			text.Append(row.text.StartsWith(">") ? "" : "  ").Append(row.text).Append('\n');
		var textures = GUI.drawn.Where(d => d.kind == "Texture" && d.text != null && d.text != "selector").Select(d => d.text).Distinct();
		return text.Append("  [textures: ").Append(string.Join(", ", textures)).Append("]\n").ToString();
	}
}
