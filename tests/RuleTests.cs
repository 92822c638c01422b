/*
 * Checks single game rules: it reaches a battle or a menu through GameTest, then calls Riddle,
 * Opponent, Player, Turn and the leaderboard component directly, or drives the options menu.
 * Fields are first set on the live objects so each assertion traces to exact numbers. SeedRolls or
 * Random.InitState fixes every chance-based branch the assertions depend on.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

/// <summary>The rules that the game rests on, part by part.</summary>
public class MenuRuleTests : GameTest
{
	/// <summary>
	/// Starts a battle from the menu's current entry, sets the deed count and quits with back,
	/// which stores the deed.
	/// </summary>
	private void QuitBattleWith(int defeated)
	{
		Battle().defeated = defeated;
		Do("back");
	}

	[Fact]
	public void TopTenTakesAScoreBelowEqualOnesDropsSlotNineAndNeverTakesZero()
	{
		StoreScores(10, 9, 8, 7, 6, 5, 4, 3, 2, 1);
		Start();
		// The new 5 goes below the stored 5, so it lands in slot 6. Slots 6 to 8 move down one,
		// the old slot 9 (1) is dropped, and each message moves with its count.
		QuitBattleWith(5);
		var counts = Enumerable.Range(0, 10).Select(i => PlayerPrefs.GetInt("defeated" + i)).ToArray();
		Assert.Equal(new[] { 10, 9, 8, 7, 6, 5, 5, 4, 3, 2 }, counts);
		Assert.StartsWith("HERO5 ", PlayerPrefs.GetString("message15"));
		Assert.StartsWith("YOUR NAME ", PlayerPrefs.GetString("message16"));
		Assert.StartsWith("HERO6 ", PlayerPrefs.GetString("message17"));

		// A deed of zero leaves all ten counts as they were.
		QuitBattleWith(0);
		Assert.Equal(counts, Enumerable.Range(0, 10).Select(i => PlayerPrefs.GetInt("defeated" + i)).ToArray());
	}

	[Fact]
	public void SavedResolutionPastTheDisplaysModesFallsBackToTheSmallest()
	{
		// Index 2 is past a display with two modes, so the start falls back to index 0, 1024x576.
		PlayerPrefs.SetInt("resolution", 2);
		PlayerPrefs.Save();
		Start(new[] { new Resolution { width = 1024, height = 576 }, new Resolution { width = 1280, height = 720 } });
		Assert.Equal(576, Screen.height);
		Assert.Contains("Resolution:  1024 x 576", Do("down", "enter"));
	}

	[Fact]
	public void EraseNeedsTwoEnterPressesAndKeepsTheOptions()
	{
		StoreScores(4);
		Start();
		// From Back, up and left set volume to 95, and three more ups reach the erase entry.
		Do("down", "enter", "up", "left", "up", "up", "up");
		Assert.Contains("Press Enter again to erase high scores.", Do("enter"));
		// Moving off the erase entry cancels the first press, so the next enter only asks again
		// and nothing is erased.
		Assert.DoesNotContain("Press Enter again", Do("down", "up"));
		Do("enter");
		Assert.True(PlayerPrefs.HasKey("message10"));

		// The second press in a row clears the deeds but keeps the volume and resolution options.
		Assert.Contains("High scores cleared.", Do("enter"));
		Assert.False(PlayerPrefs.HasKey("message10"));
		Assert.Equal(0.95f, PlayerPrefs.GetFloat("musicVolume"), 3);
		Assert.Equal(0, PlayerPrefs.GetInt("resolution"));
		Assert.DoesNotContain("Hall of Champions", Do("back"));
	}
}

public class RiddleRuleTests : GameTest
{
	[Fact]
	public void AskQuestionLeavesTheLastQuestionForLastAndAnsweringRemovesIt()
	{
		var riddle = Battle().riddle;
		// Nine ask-and-answer rounds shrink the list from 10 to 1. Question 9 is never asked while
		// others remain, and is the last one left.
		for (int count = 10; count > 1; count--)
		{
			riddle.AskQuestion();
			int asked = riddle.questions[riddle.selected];
			Assert.NotEqual(9, asked);
			riddle.AnswerQuestion(0);
			Assert.DoesNotContain(asked, riddle.questions);
			Assert.Equal(count - 1, riddle.questions.Count);
		}
		riddle.AskQuestion();
		Assert.Equal(9, riddle.questions[riddle.selected]);
	}

	private static void Answer(Riddle riddle, int question, int selection)
	{
		// Selects the question by its value rather than its position, since answered questions are
		// removed from the list.
		riddle.selected = riddle.questions.IndexOf(question);
		riddle.AnswerQuestion(selection);
		Assert.DoesNotContain(question, riddle.questions);
	}

	[Fact]
	public void AnswersAverageTheStatsChangeTheTrollAndCloseTheRiddles()
	{
		var turn = Battle();
		turn.player.sanity = 71;
		turn.opponent.sanity = 30;
		turn.player.reputation = 20;
		turn.opponent.reputation = 80;
		// Sanities 71 and 30 average 50.5, and both are expected to become 50, with sanity boosts
		// of 20.5 and -20.5. Reputations 20 and 80 average 50; the troll takes it and the player's
		// repBoost is -30.
		Answer(turn.riddle, 3, 2);
		Assert.Equal(50, turn.player.sanity);
		Assert.Equal(50, turn.opponent.sanity);
		Assert.Equal(20.5f, turn.player.sanityBoost);
		Assert.Equal(-20.5f, turn.opponent.sanityBoost);
		Assert.Equal(50, turn.opponent.reputation);
		Assert.Equal(-30f, turn.player.repBoost);

		// Answer 0 to question 5 turns the troll Stubborn and moves its stats from 50/50 to sanity
		// 60 and reputation 40.
		Answer(turn.riddle, 5, 0);
		Assert.Equal("Stubborn Troll", turn.opponent.trollName);
		Assert.Equal(Opponent.Troll.Stubborn, turn.opponent.trollType);
		Assert.Equal(60, turn.opponent.sanity);
		Assert.Equal(40, turn.opponent.reputation);

		Answer(turn.riddle, 9, 0);
		Assert.Equal(70, turn.player.sanity);
		Assert.Equal("The Social Justice Druid says \"You won't see me again.\"", turn.riddle.response);
		Assert.Contains("Achievement unlocked: FAVOR_DRUID", errors.ToString());
	}
}

public class OpponentRuleTests : GameTest
{
	[Fact]
	public void SelectAttackTypeWalksTheCumulativeTableAndFallsBackToClassAttacks()
	{
		var troll = Battle().opponent;
		// Rolls of 0.5 and 0.95 fall in the logical and rabid bands of the cumulative table. A
		// compromise of 11 moves 0.95 into class attacks, and a roll of 1.5 past the table's end
		// also falls back to class attacks.
		Assert.Contains(troll.selectAttackType(0.5f, troll.trollAttacks), troll.logicalAttacks);
		Assert.Contains(troll.selectAttackType(0.95f, troll.trollAttacks), troll.rabidAttacks);
		troll.compromise = 11;
		Assert.Contains(troll.selectAttackType(0.95f, troll.trollAttacks), troll.classAttacks);
		troll.compromise = 0;
		Assert.Contains(troll.selectAttackType(1.5f, troll.trollAttacks), troll.classAttacks);
	}

	[Fact]
	public void SelectAttackRerollsOnceOnARecentPick()
	{
		var troll = Battle().opponent;
		var list = troll.logicalAttacks;
		int seed = 0, first, second;
		do
		{
			// Searches for a seed whose first two draws differ, so that the reroll's pick can be
			// told apart from the first pick.
			UnityEngine.Random.InitState(++seed);
			first = UnityEngine.Random.Range(0, list.Count);
			second = UnityEngine.Random.Range(0, list.Count);
		} while (first == second);

		troll.lastAttacks = new int[6];
		UnityEngine.Random.InitState(seed);
		Assert.Same(list[first], troll.selectAttack(list, 2));
		// Marking the recent-attack slot makes the same seed yield the second draw, showing that
		// one reroll happens.
		troll.lastAttacks[5] = 3 * (second + 10);
		UnityEngine.Random.InitState(seed);
		Assert.Same(list[second], troll.selectAttack(list, 2));
	}

	[Fact]
	public void DoAttackScalesByLevelAndTheSummonAddsAHundred()
	{
		var troll = Battle().opponent;
		troll.SJWListAttackUsed = true;
		troll.trollType = Opponent.Troll.Troll;
		troll.trollLevel = 7;
		troll.defeated = 4;
		var attack = troll.DoAttack(50, 50);
		var tables = troll.classAttacks.Concat(troll.personalAttacks).Concat(troll.logicalAttacks).Concat(troll.scandalAttacks).Concat(troll.rabidAttacks);
		var source = tables.First(a => a.name == attack.name && a.onHitList == attack.onHitList);
		Assert.NotSame(source, attack);
		// With level 7 and four defeated, the expected factor 1 + 3 × 0.1 matches the three levels
		// by which trollLevel exceeds defeated. The result is truncated to int and applied to a
		// copy, not to the table entry.
		Assert.Equal((int)(source.sanityDmg * (1 + 3 * 0.1f)), attack.sanityDmg);
		Assert.Equal((int)(source.repDmg * (1 + 3 * 0.1f)), attack.repDmg);

		troll.trollLevel = troll.defeated;
		troll.summoning = true;
		troll.summonTurn = 2;
		attack = troll.DoAttack(50, 50);
		// With level equal to defeated there is no scaling. The summon's 80 in slot 2 becomes 180
		// on the copy, the table keeps 80, and summoning is cleared.
		Assert.Equal(180, attack.sanityDmg);
		Assert.Equal(180, attack.repDmg);
		Assert.Equal(80, troll.summonAttacks[2].sanityDmg);
		Assert.False(troll.summoning);
	}

	[Fact]
	public void TakeAttackCapsDamageHealsTowardCompromiseRaisesNecroFavorAndCrits()
	{
		var troll = Battle().opponent;
		troll.sanity = 5;
		troll.damaged = 246;
		// A 20-point hit on 5 sanity counts only 5 damage. Finishing the troll with 246 already
		// dealt raises necroFavor.
		troll.TakeAttack(new Attack("Jab", 20, 0, 2f, 0, 0, "", "Hit.", "Miss."), 50, 50, 0f);
		Assert.Equal(5f, troll.sanityDamage);
		Assert.Equal(0, troll.sanity);
		Assert.True(troll.necroFavor);

		troll.necroFavor = false;
		troll.sanity = 50;
		troll.TakeAttack(new Attack("Jab", 20, 0, 2f, 0, 0, "", "Hit.", "Miss."), 50, 50, 0f);
		Assert.False(troll.necroFavor);

		troll.compromise = 0;
		// The second jab took sanity from 50 to 30; the negative hit now heals it to 40 and adds 3
		// compromise.
		troll.TakeAttack(new Attack("Kindness", -10, 0, 2f, 0, 0, "", "Hit.", "Miss."), 50, 50, 0f);
		Assert.Equal(3, troll.compromise);
		Assert.Equal(40, troll.sanity);

		troll.reputation = 50;
		// The two fixed rolls make a crit: 10 damage becomes 12, taking sanity from 40 to 28.
		SeedRolls(v => v < 0.05f, v => v <= 0.5f);
		troll.TakeAttack(new Attack("Combo", 10, 10, 2f, 0, 0, "", "Hit.", "Miss."), 50, 50, 0f);
		Assert.Equal("It's super affected! Critical hit!", troll.message1);
		Assert.Equal(12f, troll.sanityDamage, 3);
		Assert.Equal(28, troll.sanity);
	}
}

public class PlayerRuleTests : GameTest
{
	private static Attack Attack(int sanityDmg, int repDmg) => new Attack("Test", sanityDmg, repDmg, 2f, 0, 0, "", "Hit.", "Miss.");

	[Fact]
	public void DoAttackCapsTheCostBelowTheCurrentStat()
	{
		var player = Battle().player;
		player.playerAttacks[0] = 2;
		// At reputation 3 the cost of 2 leaves 1. At 4 the result is again 1, so the cost there is
		// 3.
		player.reputation = 3;
		player.DoAttack();
		Assert.Equal(2f, player.repBoost);
		Assert.Equal(1, player.reputation);

		player.reputation = 4;
		player.DoAttack();
		Assert.Equal(1, player.reputation);
	}

	[Fact]
	public void TakeAttackBlocksParriesSoaksTakesPercentagesAndMayBeRescued()
	{
		var player = Battle().player;
		player.blocking = true;
		// A blocked sanity hit leaves the player at 55 sanity and clears blocking. A second
		// blocked hit keeps 55 sanity while reputation drops to 40.
		player.TakeAttack(Attack(10, 0), 50, 50, 0f);
		Assert.Equal(55, player.sanity);
		Assert.StartsWith("Fortunately, you didn't have to hear any of it.", player.message1);
		Assert.False(player.blocking);

		player.blocking = true;
		player.TakeAttack(Attack(10, 10), 50, 50, 0f);
		Assert.Equal(55, player.sanity);
		Assert.Equal(40, player.reputation);

		player.artifactName = "Cloak of Wit";
		player.artifactBonus = 1;
		// The +1 artifact blocks 3 of the 10 damage, taking sanity from 55 to 48.
		player.TakeAttack(Attack(10, 0), 50, 50, 0f);
		Assert.Equal(48, player.sanity);
		Assert.Contains("Your Cloak of Wit +1 blocks 3 damage.", player.message1);

		player.artifactName = string.Empty;
		player.reputation = 60;
		// A 150-point reputation hit takes reputation from 60 to 30.
		player.TakeAttack(Attack(0, 150), 50, 50, 0f);
		Assert.Equal(30, player.reputation);

		player.sanity = 5;
		// A 20-point hit on 5 sanity, with a second roll at or below 0.15, leaves the player dying
		// with necro set and sanity still 5.
		SeedRolls(v => true, v => v <= 0.15f);
		player.TakeAttack(Attack(20, 0), 50, 50, 0f);
		Assert.True(player.dying);
		Assert.True(player.necro);
		Assert.Equal(5, player.sanity);
	}
}

public class TurnRuleTests : GameTest
{
	[Fact]
	public void DefeatAndEpiphanyRewardThePlayerAndCausticIsClearedInsteadOfReputation()
	{
		var turn = Battle();
		turn.turnState = Turn.TurnState.OpponentDamaged;
		turn.opponent.sanity = 0;
		// One frame settles the OpponentDamaged state. A beaten troll gives TrollDefeat, with the
		// player at 55 sanity and 57 reputation.
		Engine.RunFrame();
		Assert.Equal(Turn.TurnState.TrollDefeat, turn.turnState);
		Assert.Equal(55, turn.player.sanity);
		Assert.Equal(57, turn.player.reputation);

		turn.turnState = Turn.TurnState.OpponentDamaged;
		turn.opponent.sanity = 100;
		turn.opponent.compromise = 1;
		// With caustic set, the epiphany adds 5 sanity (to 60) and clears caustic instead of
		// adding reputation, which stays at 57.
		turn.player.caustic = true;
		Engine.RunFrame();
		Assert.Equal(Turn.TurnState.TrollEpiphany, turn.turnState);
		Assert.Equal(60, turn.player.sanity);
		Assert.Equal(57, turn.player.reputation);
		Assert.False(turn.player.caustic);
	}
}

public class SteamLeaderboardsRuleTests : GameTest
{
	[Fact]
	public void ScoresForABoardNotFoundAreDroppedAndADownloadDuringAFindIsRetried()
	{
		Start();
		var leaderboards = new GameObject("Leaderboards").AddComponent<SteamLeaderboards>();
		LeaderboardEntry_t[] entries = null;
		leaderboards.SetCallbacks(downloaded => entries = downloaded);
		leaderboards.Init();
		// The score is uploaded before the board is found and is dropped. GetLeaderboard during
		// the find returns false, yet after a frame the download still arrives, empty.
		leaderboards.UploadScore(Leaderboard.Feet_Traveled, 4);
		Assert.False(leaderboards.GetLeaderboard(Leaderboard.Feet_Traveled, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal));
		Do("wait 0.1");
		Assert.Empty(entries);
		Assert.Equal(EResult.k_EResultOK, leaderboards.GetCurrentState());

		leaderboards.UploadScore(Leaderboard.Feet_Traveled, 4);
		Do("wait 0.1");
		// Once the board is found, the download request is accepted and the state stays busy until
		// the next frame delivers the single entry of 4.
		Assert.True(leaderboards.GetLeaderboard(Leaderboard.Feet_Traveled, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser));
		Assert.Equal(EResult.k_EResultBusy, leaderboards.GetCurrentState());
		Do("wait 0.1");
		Assert.Equal(4, Assert.Single(entries).m_nScore);
	}
}
