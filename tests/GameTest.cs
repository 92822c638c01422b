using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in, Steam and PlayerPrefs are static, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new engine with its own PlayerPrefs file, builds the scene as
/// game/Program.cs does and plays it with the same typed commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly StringWriter errors = new StringWriter();
	private readonly TextWriter stdout = Console.Out, stderr = Console.Error;
	private readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
	protected Menu menu;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		Engine.Reset();
		GA.API.Design.events.Clear();
		UnityEngine.Random.InitState(1);
		Console.SetOut(output);
		Console.SetError(errors);
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
		Console.SetError(stderr);
		File.Delete(prefsFile);
	}

	/// <summary>A new start of the program, with what PlayerPrefs has saved, on the given display.</summary>
	protected string Start(Resolution[] display = null)
	{
		Engine.Reset();
		Screen.resolutions = display ?? Screen.resolutions;
		menu = Program.BuildScene();
		Engine.Run(Program.CommandSeconds);
		return Program.ScreenText();
	}

	protected static string Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Command(command);
		return Program.ScreenText();
	}

	/// <summary>From the main menu's first entry, a Paladin's battle with the first troll in place.</summary>
	protected Turn Battle()
	{
		if (menu == null)
			Start();
		Do("enter", "enter", "wait 3");
		return menu.turn;
	}

	/// <summary>Seeds Random so that its next values pass the given checks, in order.</summary>
	protected static void SeedRolls(params Func<float, bool>[] rolls)
	{
		int seed = 0;
		while (!Rolls(seed, rolls))
			seed++;
		UnityEngine.Random.InitState(seed);
	}

	private static bool Rolls(int seed, Func<float, bool>[] rolls)
	{
		UnityEngine.Random.InitState(seed);
		return rolls.All(roll => roll(UnityEngine.Random.value));
	}

	protected static void StoreScores(params int[] counts)
	{
		for (int i = 0; i < counts.Length; i++)
		{
			PlayerPrefs.SetString("message1" + i, "HERO" + i + " the Social Justice Mage immolated " + counts[i] + " trolls");
			PlayerPrefs.SetString("message2" + i, "Undone by fate");
			PlayerPrefs.SetInt("defeated" + i, counts[i]);
		}
		PlayerPrefs.Save();
	}
}
