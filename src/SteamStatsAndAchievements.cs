using Steamworks;

/// <summary>
/// Reports the game's achievements to Steam. SteamManager makes the one instance once Steam has
/// started; each achievement is set in Steam under its enum name and stored at once.
/// </summary>
public class SteamStatsAndAchievements {
	public enum Achievement {
		ATTACKS_PALADIN,
		ATTACKS_CLERIC,
		ATTACKS_MAGE,
		ATTACKS_ROGUE,
		ATTACKS_CHAMPION,
		CHOICE,
		MAD,
		HERO,
		VILLAIN,
		EMPATHY,
		WIELD,
		DUALWIELD,
		ETHICS,
		FAVOR_SORCERER,
		FAVOR_BARD,
		FAVOR_RANGER,
		FAVOR_NECROMANCER,
		FAVOR_DRUID,
		TROLL_POPULAR,
		TROLL_INTELLECTUAL,
		TROLL_MONSTROUS,
		TROLL_WARLORD,
		TROLL_ASSASSIN
	}

	public void UnlockAchievement (Achievement achievement) {
		SteamUserStats.SetAchievement (achievement.ToString ());
		SteamUserStats.StoreStats ();
	}
}
