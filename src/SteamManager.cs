using UnityEngine;
using Steamworks;

/// <summary>
/// Keeps the Steam client running while the scene lives. The scene holds one of these; the rest of
/// the game checks Initialized before it reports anything to Steam.
/// </summary>
public class SteamManager : MonoBehaviour {
	public static bool Initialized { get; private set; }
	public static SteamStatsAndAchievements StatsAndAchievements { get; private set; }

	void Awake () {
		Initialized = SteamAPI.Init ();
		if (Initialized) {
			StatsAndAchievements = new SteamStatsAndAchievements ();
		}
	}

	// Call results, such as the leaderboard finds and downloads, arrive only through this.
	void Update () {
		if (Initialized) {
			SteamAPI.RunCallbacks ();
		}
	}

	void OnDestroy () {
		if (Initialized) {
			SteamAPI.Shutdown ();
			Initialized = false;
		}
	}
}
