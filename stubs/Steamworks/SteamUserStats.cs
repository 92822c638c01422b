// Stand-in for Steam's stats and leaderboard servers (not Steam itself), in memory, for the one
// local user: boards keep their entries ranked by their sort method, and achievements are kept by
// name for the run, each first unlock printed to standard error.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Steamworks
{
	public static class SteamUserStats
	{
		private sealed class Board
		{
			public string name;
			public ELeaderboardSortMethod sort;
			public readonly Dictionary<CSteamID, int> scores = new Dictionary<CSteamID, int>();
		}

		private static readonly CSteamID localUser = new CSteamID(1);
		private static readonly List<Board> boards = new List<Board>();
		private static readonly List<LeaderboardEntry_t[]> downloads = new List<LeaderboardEntry_t[]>();
		private static readonly HashSet<string> achievements = new HashSet<string>();

		internal static void Clear()
		{
			boards.Clear();
			downloads.Clear();
			achievements.Clear();
		}

		// A board's handle is its place in the list plus one, so no handle is 0.
		private static Board Find(SteamLeaderboard_t board) =>
			board.m_SteamLeaderboard >= 1 && board.m_SteamLeaderboard <= (ulong)boards.Count ? boards[(int)board.m_SteamLeaderboard - 1] : null;

		public static SteamAPICall_t FindOrCreateLeaderboard(string pchLeaderboardName, ELeaderboardSortMethod eLeaderboardSortMethod, ELeaderboardDisplayType eLeaderboardDisplayType)
		{
			int index = boards.FindIndex(b => b.name == pchLeaderboardName);
			if (index < 0)
			{
				boards.Add(new Board { name = pchLeaderboardName, sort = eLeaderboardSortMethod });
				index = boards.Count - 1;
			}
			return SteamAPI.Finish(new LeaderboardFindResult_t { m_hSteamLeaderboard = (SteamLeaderboard_t)(ulong)(index + 1), m_bLeaderboardFound = 1 });
		}

		public static string GetLeaderboardName(SteamLeaderboard_t hSteamLeaderboard) => Find(hSteamLeaderboard)?.name ?? string.Empty;

		/// <summary>With KeepBest the stored score is replaced only by a better one, by the board's sort method.</summary>
		public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
		{
			var board = Find(hSteamLeaderboard);
			bool changed = false;
			if (board != null)
			{
				bool stored = board.scores.TryGetValue(localUser, out int best);
				bool better = board.sort == ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending ? nScore > best : nScore < best;
				changed = !stored || (better && eLeaderboardUploadScoreMethod == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest);
				if (changed)
					board.scores[localUser] = nScore;
			}
			return SteamAPI.Finish(new LeaderboardScoreUploaded_t { m_bSuccess = (byte)(board != null ? 1 : 0), m_bScoreChanged = (byte)(changed ? 1 : 0) });
		}

		/// <summary>
		/// Global ranks run from 1, so a start of 0 reads as rank 1; around the user, the range is
		/// taken relative to the user's own rank.
		/// </summary>
		public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
		{
			var board = Find(hSteamLeaderboard);
			var ranked = board == null ? new LeaderboardEntry_t[0] : board.scores
				.OrderBy(s => board.sort == ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending ? -s.Value : s.Value)
				.Select((s, i) => new LeaderboardEntry_t { m_steamIDUser = s.Key, m_nGlobalRank = i + 1, m_nScore = s.Value })
				.ToArray();
			int first = Math.Max(nRangeStart, 1), last = nRangeEnd;
			if (eLeaderboardDataRequest == ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser)
			{
				int own = ranked.FirstOrDefault(e => e.m_steamIDUser == localUser).m_nGlobalRank;
				first = own == 0 ? 1 : own + nRangeStart;
				last = own == 0 ? 0 : own + nRangeEnd;
			}
			var entries = ranked.Where(e => e.m_nGlobalRank >= first && e.m_nGlobalRank <= last).ToArray();
			downloads.Add(entries);
			return SteamAPI.Finish(new LeaderboardScoresDownloaded_t
			{
				m_hSteamLeaderboard = hSteamLeaderboard,
				m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t((ulong)downloads.Count),
				m_cEntryCount = entries.Length
			});
		}

		public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
		{
			var entries = downloads[(int)hSteamLeaderboardEntries.m_SteamLeaderboardEntries - 1];
			bool found = index >= 0 && index < entries.Length;
			pLeaderboardEntry = found ? entries[index] : default;
			return found;
		}

		public static bool SetAchievement(string pchName)
		{
			if (achievements.Add(pchName))
				Console.Error.WriteLine("Achievement unlocked: " + pchName);
			return true;
		}

		public static bool StoreStats() => true;
	}
}
