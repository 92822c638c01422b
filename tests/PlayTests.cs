/*
 * Plays the game end to end through GameTest's Start, Do and Battle helpers, driving it only with
 * typed commands and frame waits, then checking the screen text, the captured console streams,
 * PlayerPrefs and the recorded analytics events. Several tests write battle fields such as sanity,
 * reputation or defeated straight onto menu.turn before an enter or a wait, so a state is reached
 * without playing many rounds. SeedRolls fixes the next Random values so that a chance-based
 * helper appears. Stored scores come only from StoreScores or from earlier steps of the same test,
 * because each test has its own prefs file.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game offers, played as its users play it.</summary>
public class PlayTests : GameTest
{
	[Fact]
	public void StartShowsTheMainMenuWithTheControlsHintAndPlaysItsMusic()
	{
		var screen = Start();

		// A fresh prefs file holds no deed, so the menu has four entries with the cursor on the
		// first, and no Hall of Champions entry.
		Assert.Contains("> Battle for Social Justice", screen);
		Assert.Contains("  Options", screen);
		Assert.Contains("  How To Play The Game", screen);
		Assert.Contains("  Don't Battle for Social Justice", screen);
		Assert.DoesNotContain("Hall of Champions", screen);
		Assert.Contains("controls", screen);
		Assert.Equal("minstrels_of_social_justice", menu.audio.clip.name);
	}

	[Fact]
	public void MainMenuWrapsOverFourEntriesOrFiveOnceAScoreIsStored()
	{
		Start();
		// With four entries, up from the first wraps to the last and down wraps back to the first.
		Assert.Contains("> Don't Battle for Social Justice", Do("up"));
		Assert.Contains("> Battle for Social Justice", Do("down"));

		// StoreScores saves one deed, and the next Start reloads it, so the menu gains a fifth
		// entry. Hall of Champions is second from the end: one up from the top reaches the last
		// entry, a second up reaches the Hall, and two downs from there wrap back to the top.
		StoreScores(3);
		Start();
		var screen = Do("up");
		Assert.Contains("Hall of Champions", screen);
		Assert.Contains("> Don't Battle for Social Justice", screen);
		Assert.Contains("> Hall of Champions", Do("up"));
		Assert.Contains("> Battle for Social Justice", Do("down", "down"));
	}

	[Fact]
	public void OptionsAreSavedOnBackAndRestoredOnTheNextStart()
	{
		Start();
		// Options opens with its cursor on Back. Moving up reaches volume (left lowers it to 95),
		// then fullscreen, then resolution, where right steps from the first display mode to the
		// second.
		Assert.Contains("> Back", Do("down", "enter"));
		Assert.Contains("> Audio Volume:  95", Do("up", "left"));
		Assert.Contains("> Fullscreen:  Enabled", Do("up", "right"));
		Assert.Contains("> Resolution:  1280 x 720", Do("up", "right"));
		Assert.Contains("> Options", Do("back"));

		var screen = Start();
		// The new start must already apply the saved mode to Screen, not only show it in the
		// options list.
		Assert.Equal(1280, Screen.width);
		Assert.True(Screen.fullScreen);
		screen = Do("down", "enter");
		Assert.Contains("Resolution:  1280 x 720", screen);
		Assert.Contains("Fullscreen:  Enabled", screen);
		Assert.Contains("Audio Volume:  95", screen);
	}

	[Fact]
	public void HowToPlayPagesThroughThreePagesAndBackReturns()
	{
		Start();
		Assert.Contains("howto1", Do("down", "down", "enter"));
		Assert.Contains("howto2", Do("right"));
		Assert.Contains("howto3", Do("right"));
		// A right on the third page stays there instead of wrapping.
		Assert.Contains("howto3", Do("right"));
		Assert.Contains("howto2", Do("left"));
		Assert.Contains("> How To Play The Game", Do("back"));
	}

	[Fact]
	public void HallOfChampionsShowsSevenOrTenRowsByResolution()
	{
		// Ten deeds are stored, 10 down to 1 defeated. At the default 1024x576 mode only seven
		// rows show, HERO0 to HERO6, and each row joins message1 and message2 with a period.
		StoreScores(10, 9, 8, 7, 6, 5, 4, 3, 2, 1);
		Start();
		var screen = Do("down", "down", "down", "enter");
		Assert.Contains("The Hall of Champions", screen);
		Assert.Contains("HERO6 the Social Justice Mage immolated 4 trolls. Undone by fate.", screen);
		Assert.DoesNotContain("HERO7", screen);

		// Back returns to the Hall entry (fourth of five). Two ups then reach Options, and three
		// ups from Back reach resolution, where right selects 1280x720. Back lands on Options, so
		// two downs lead to the Hall again, which now lists all ten rows.
		Do("back", "up", "up", "enter", "up", "up", "up", "right", "back");
		screen = Do("down", "down", "enter");
		Assert.Contains("HERO9 the Social Justice Mage immolated 1 trolls. Undone by fate.", screen);
	}

	[Fact]
	public void CharacterSelectTypesTheNameAndTheClericsPatronWithinTheirLimits()
	{
		Start();
		var screen = Do("enter");
		Assert.Contains("YOUR NAME", screen);
		Assert.Contains("the Social Justice Paladin", screen);
		Assert.Contains("Duels using 140 characters or less", screen);

		// The default name has nine letters, so nine backspaces empty it. Typing 22 letters keeps
		// only the first 18, shown upper-cased.
		for (int i = 0; i < 9; i++)
			Do("backspace");
		Assert.Contains("  ABCDEFGHIJKLMNOPQR\n", Do("type abcdefghijklmnopqrstuv"));
		Assert.Contains("  ABCDEFGHIJKLMNOPQ\n", Do("backspace"));

		screen = Do("right");
		Assert.Contains("the Social Justice Cleric", screen);
		Assert.Contains("Channels the power of a patron sub-deity", screen);
		// On the Cleric, enter opens the patron prompt. Its letters are lower-cased and kept to 17
		// after the fixed "r/".
		Assert.Contains("Your patron deity is r/\n", Do("enter"));
		Assert.Contains("Your patron deity is r/abcdefghijklmnopq\n", Do("type ABCDEFGHIJKLMNOPQRSTUV"));
		Assert.Contains("Your patron deity is r/abcdefghijklmnop\n", Do("backspace"));

		// The first back only closes the patron prompt and keeps the Cleric chosen; the second
		// back leaves character select.
		screen = Do("back");
		Assert.Contains("the Social Justice Cleric", screen);
		Assert.DoesNotContain("patron deity", screen);
		Assert.Contains("> Battle for Social Justice", Do("back"));
	}

	[Fact]
	public void BattlePlaysAttacksAndRepliesThenTheNextTrollEntersByLevelAndType()
	{
		var turn = Battle();
		var screen = Program.ScreenText();
		Assert.Contains("YOUR NAME", screen);
		Assert.Contains(turn.opponent.trollName, screen);
		Assert.Contains("Level 1", screen);
		Assert.Contains(turn.opponent.message1, screen);
		Assert.Contains("> Riposte - Reply with a counterexample", screen);
		Assert.Contains("Sometimes logic can be very frustrating.", screen);

		// Raising sanity to 60 is enough, after one short wait, for the screen to list the Feint
		// attack.
		turn.player.sanity = 60;
		Assert.Contains("Feint - Sub-mention", Do("wait 0.1"));

		screen = Do("enter");
		Assert.Contains("Attack:Paladin:00:0", GA.API.Design.events);
		Assert.Contains(turn.player.message1, screen);
		screen = Do("enter");
		Assert.Contains(turn.opponent.trollName + " uses " + turn.opponent.currentAttack.name, screen);

		Do("enter");
		// Setting the three defeated counts to 2 and the troll's sanity to 0 ends the round. After
		// the waits the next troll is shown as Level 3.
		turn.defeated = turn.opponent.defeated = turn.player.defeated = 2;
		turn.opponent.sanity = 0;
		Do("enter", "wait 6");
		Assert.Contains(GA.API.Design.events, e => e.StartsWith("Rounds:Paladin:Turns:02="));
		Assert.True(turn.playBoss);
		screen = Do("wait 5");
		Assert.Equal(Turn.TurnState.Waiting, turn.turnState);
		Assert.Contains("Popular Troll", screen);
		Assert.Contains("Level 3", screen);
	}

	[Fact]
	public void SorcererJoinsAtTheComboCount()
	{
		var turn = Battle();
		Do("enter");
		// The combo is set after the first enter and before the player's attack lands, so the
		// Sorcerer's line shows on the next enter.
		turn.opponent.combo = 3;
		Assert.Contains("A Social Justice Sorcerer admires your wit and charges you with power, expanding your range.", Do("enter"));
		Assert.Contains(turn.opponent.trollName + " uses ", Do("enter"));
	}

	[Fact]
	public void RangerShootsAWeakTroll()
	{
		var turn = Battle();
		Do("enter");
		turn.opponent.sanity = 1;
		// A troll with one sanity left, 25 misses and a first roll under 0.6 brings the Ranger,
		// and the turn goes straight to TrollDefeat.
		turn.player.misses = 25;
		SeedRolls(v => v < 0.6f);
		Assert.Contains("A Social Justice Ranger", Do("enter"));
		Assert.Equal(Turn.TurnState.TrollDefeat, turn.turnState);
	}

	[Fact]
	public void BardTellsAStoredChampionsTale()
	{
		// message10 is the first Hall slot. The Bard takes its first word as the champion's name,
		// and player.message1 is expected to hold the deed from the class word on, followed by a
		// period and a space.
		PlayerPrefs.SetString("message10", "ANNA the Social Justice Cleric of r/books remained paragon despite 3 trolls in the Lair of the Dark Wolf");
		PlayerPrefs.Save();
		var turn = Battle();
		Do("enter", "enter");
		SeedRolls(v => v < 0.03f, v => v < 0.8f);
		Assert.Contains("A Social Justice Bard tells the tale of ANNA - ", Do("enter"));
		Assert.Contains("Cleric of r/books remained paragon despite 3 trolls in the Lair of the Dark Wolf. ", turn.player.message1);
	}

	[Fact]
	public void DruidAsksARiddleWithFourAnswers()
	{
		var turn = Battle();
		turn.defeated = 1;
		Do("enter", "enter");
		// The two rolls are fixed so that the Druid, not another helper, appears on the next
		// enter.
		SeedRolls(v => v > 0.1f, v => v < 0.2f);
		Assert.Contains("A Social Justice Druid appears out of nowhere with a perplexing riddle.", Do("enter"));
		var screen = Do("enter");
		Assert.Contains(turn.riddle.question, screen);
		Assert.Contains("> " + turn.player.answers[0], screen);
		Assert.All(turn.player.answers.Skip(1), answer => Assert.Contains("  " + answer, screen));
		screen = Do("enter");
		Assert.Contains(turn.riddle.response, screen);
	}

	[Fact]
	public void NecromancerRescuesThePlayerAndHisFavorIsShownAfterTheTroll()
	{
		var turn = Battle();
		// With 1001 damage dealt and one sanity left, a 30-point hit plus a second roll at or
		// below 0.15 leaves the player dying. The Lich then appears after the wait, and the battle
		// resumes with dying cleared.
		turn.opponent.damaged = 1001;
		turn.player.sanity = 1;
		SeedRolls(v => true, v => v <= 0.15f);
		turn.player.TakeAttack(new Attack("Flame", 30, 0, 2f, 0, 0, "", "", ""), 50, 50, 0f);
		Assert.Contains("A Social Justice Lich ", Do("wait 2"));
		Assert.Contains("> Riposte", Do("enter"));
		Assert.False(turn.player.dying);

		turn.player.bardFavor = true;
		turn.opponent.necroFavor = true;
		turn.opponent.sanity = 0;
		// With both favors set and the troll beaten, the favors are shown one per screen after the
		// defeat.
		Assert.Contains("You've gained favor with the Social Justice Bard.", Do("enter", "wait 6"));
		Assert.Contains("The Social Justice Necromancer has transformed into a Social Justice Lich!", Do("enter"));
		Do("enter", "wait 3");
		Assert.Equal(Turn.TurnState.Waiting, turn.turnState);
	}

	[Fact]
	public void ChampionFormIsReachedAt95AndLostBelow30Reputation()
	{
		var turn = Battle();
		// Sanity 95 turns the Paladin into the Champion with a different first attack. Reputation
		// 29 turns it back and logs VILLAIN, which lands in the errors stream because Debug.Log
		// writes to Console.Error.
		turn.player.sanity = 95;
		var screen = Do("wait 1");
		Assert.Contains("the Social Justice Champion", screen);
		Assert.Contains("> Listen and understand their concerns", screen);

		turn.player.reputation = 29;
		screen = Do("wait 1");
		Assert.Contains("the Social Justice Paladin", screen);
		Assert.Contains("> Riposte - Reply with a counterexample", screen);
		Assert.Contains("Achievement unlocked: VILLAIN", errors.ToString());
	}

	[Fact]
	public void DefeatBySanityStoresTheDeedShowsItAndSharesIt()
	{
		var turn = Battle();
		// A sanity loss with three trolls defeated returns to the menu, which now has the Hall
		// entry. It stores 3 in slot 0 and sends the Sanity defeat event.
		turn.defeated = 3;
		turn.player.sanity = 0;
		var screen = Do("wait 3");
		Assert.Contains("> Battle for Social Justice", screen);
		Assert.Contains("Hall of Champions", screen);
		Assert.Contains("  the Social Justice Paladin", screen);
		Assert.Contains(menu.message + ".", screen);
		Assert.Contains(menu.submessage + ".", screen);
		Assert.Equal(3, PlayerPrefs.GetInt("defeated0"));
		Assert.StartsWith("YOUR NAME the Social Justice Paladin ", PlayerPrefs.GetString("message10"));
		Assert.Contains("Defeat:Paladin:Sanity=3", GA.API.Design.events);

		// The share button's link is printed to standard output by Application.OpenURL, with the
		// stored deed's spaces encoded as plus signs.
		Do("click buttona");
		Assert.Contains("Opened https://twitter.com/intent/tweet?text=YOUR+NAME+the+Social+Justice+Paladin+", output.ToString());

		Start();
		Assert.Contains(PlayerPrefs.GetString("message10") + ". " + PlayerPrefs.GetString("message20") + ".", Do("down", "down", "down", "enter"));
	}

	[Fact]
	public void DefeatByReputationOrQuittingWithBackIsStored()
	{
		var turn = Battle();
		turn.defeated = 1;
		turn.player.reputation = 0;
		Do("wait 3");
		Assert.Contains("Defeat:Paladin:Reputation=1", GA.API.Design.events);
		Assert.Equal(Menu.DefeatEnum.Reputation, menu.lastDefeat);

		// Battle skips Start because menu is set, so it enters from the menu left by the first
		// defeat. The quit deed of 2 outranks the earlier deed of 1 and takes slot 0.
		turn = Battle();
		turn.defeated = 2;
		var screen = Do("back");
		Assert.Contains("Defeat:Paladin:Quit=2", GA.API.Design.events);
		Assert.Contains(menu.submessage + ".", screen);
		Assert.Equal(2, PlayerPrefs.GetInt("defeated0"));
	}

	[Fact]
	public void CreditsOpenTheirLinksBackReturnsAndEnterQuits()
	{
		Start();
		Assert.Contains("ALEX MORROW the Designer and Programmer", Do("back"));
		Do("click For more");
		Assert.Contains("Opened http://www.renravex.example\n", output.ToString());
		Do("click Or follow");
		Assert.Contains("Opened http://www.twitter.com/Renravex\n", output.ToString());
		Assert.Contains("> Battle for Social Justice", Do("back"));
		// Up from the first entry wraps to the last of four, whose enter shows the credits; enter
		// there quits. Application.Quit saves PlayerPrefs before setting quitting.
		Do("up", "enter", "enter");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void HiddenInputSequenceShowsTheGlitchOverlay()
	{
		Start();
		var screen = Do("up", "up", "down", "down", "left", "right", "left", "right", "back", "enter");
		Assert.Contains("HUMANS ARE SO PREDICTABLE", screen);
		Assert.Contains("glitch_background", screen);
	}

	[Fact]
	public void SteamAchievementsAreUnlockedThroughSteamManager()
	{
		var turn = Battle();
		Assert.True(SteamManager.Initialized);
		turn.player.sanity = 95;
		Do("wait 1");
		turn.defeated = 1;
		turn.player.sanity = 0;
		Do("wait 3");
		Assert.Contains("Achievement unlocked: HERO", errors.ToString());

		// After the defeat a deed is stored, so four downs from the first of five entries reach
		// the last one.
		Do("down", "down", "down", "down", "enter");
		Assert.Contains("Achievement unlocked: CHOICE", errors.ToString());
	}

	[Fact]
	public void SteamLeaderboardsKeepTheBestScoreAndDownloadIt()
	{
		Start();
		var leaderboards = new GameObject("Leaderboards").AddComponent<SteamLeaderboards>();
		LeaderboardEntry_t[] entries = null;
		int uploaded = 0;
		leaderboards.SetCallbacks(downloaded => entries = downloaded, () => uploaded++);
		leaderboards.Init();
		// The board stays busy after Init until a frame has run.
		Assert.Equal(EResult.k_EResultBusy, leaderboards.GetCurrentState());
		Do("wait 0.1");

		// Both uploads go to the same board, yet the download returns one entry holding 7, and the
		// upload callback runs once.
		leaderboards.UploadScore(Leaderboard.Quickest_Win, 7);
		Do("wait 0.1");
		leaderboards.UploadScore(Leaderboard.Quickest_Win, 5);
		Do("wait 0.1");
		Assert.True(leaderboards.GetLeaderboard(Leaderboard.Quickest_Win, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal));
		Do("wait 0.1");

		var entry = Assert.Single(entries);
		Assert.Equal(7, entry.m_nScore);
		Assert.Equal(1, entry.m_nGlobalRank);
		Assert.Equal(1, uploaded);
		Assert.Equal(EResult.k_EResultOK, leaderboards.GetCurrentState());
	}

	[Fact]
	public void AnalyticsEventsAreSentAtCharacterChoiceAttacksAndDefeats()
	{
		Start();
		// The Cleric is picked with the patron "books". The wait lets the battle start, then one
		// attack and one quit each send their event.
		Do("enter", "right", "enter", "type books", "enter", "wait 3");
		Assert.Contains("Character:Cleric", GA.API.Design.events);
		Assert.Contains("SubName:books", GA.API.Design.events);
		Do("enter");
		Assert.Contains("Attack:Cleric:00:0", GA.API.Design.events);
		Do("back");
		Assert.Contains("Defeat:Cleric:Quit=0", GA.API.Design.events);
	}
}
