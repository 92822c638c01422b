// Stand-in for the Steam client and its servers (not Steam itself), in memory, for one local user.
// Each call finishes at once on the stand-in's side; RunCallbacks hands each finished call to the
// CallResult set on it.
using System;
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamAPI
	{
		private static readonly List<KeyValuePair<SteamAPICall_t, object>> finished = new List<KeyValuePair<SteamAPICall_t, object>>();
		internal static readonly Dictionary<SteamAPICall_t, Action<object>> waiting = new Dictionary<SteamAPICall_t, Action<object>>();
		private static ulong lastCall;

		/// <summary>Starts the stand-in client with empty servers.</summary>
		public static bool Init()
		{
			finished.Clear();
			waiting.Clear();
			SteamUserStats.Clear();
			// Always true in this stub; in Steamworks, Init returns false when it cannot reach a
			// running Steam client.
			return true;
		}

		public static void RunCallbacks()
		{
			var calls = finished.ToArray();
			finished.Clear();
			foreach (var call in calls)
				if (waiting.Remove(call.Key, out var deliver))
					deliver(call.Value);
		}

		public static void Shutdown() => waiting.Clear();

		internal static SteamAPICall_t Finish(object result)
		{
			var call = new SteamAPICall_t(++lastCall);
			finished.Add(new KeyValuePair<SteamAPICall_t, object>(call, result));
			return call;
		}
	}

	public sealed class CallResult<T>
	{
		public delegate void APIDispatchDelegate(T param, bool bIOFailure);

		private readonly APIDispatchDelegate func;
		private SteamAPICall_t call = SteamAPICall_t.Invalid;

		private CallResult(APIDispatchDelegate func) => this.func = func;

		public static CallResult<T> Create(APIDispatchDelegate func) => new CallResult<T>(func);

		/// <summary>Waits for the given call's result; a call set earlier and not yet delivered is dropped.</summary>
		public void Set(SteamAPICall_t hAPICall)
		{
			SteamAPI.waiting.Remove(call);
			call = hAPICall;
			SteamAPI.waiting[call] = result =>
			{
				call = SteamAPICall_t.Invalid;
				// bIOFailure is always false in this stub, whereas Steamworks passes true when the
				// call failed on its way.
				func((T)result, false);
			};
		}
	}

	public readonly record struct SteamAPICall_t(ulong m_SteamAPICall)
	{
		public static readonly SteamAPICall_t Invalid = new SteamAPICall_t(0);
	}

	public readonly record struct SteamLeaderboard_t(ulong m_SteamLeaderboard)
	{
		public static explicit operator SteamLeaderboard_t(ulong value) => new SteamLeaderboard_t(value);
	}

	public readonly record struct SteamLeaderboardEntries_t(ulong m_SteamLeaderboardEntries);

	public readonly record struct CSteamID(ulong m_SteamID);

	public struct LeaderboardFindResult_t
	{
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public byte m_bLeaderboardFound;
	}

	public struct LeaderboardScoreUploaded_t
	{
		public byte m_bSuccess;
		public byte m_bScoreChanged;
	}

	public struct LeaderboardScoresDownloaded_t
	{
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries;
		public int m_cEntryCount;
	}

	public struct LeaderboardEntry_t
	{
		public CSteamID m_steamIDUser;
		public int m_nGlobalRank;
		public int m_nScore;
	}

	public enum EResult { k_EResultOK, k_EResultFail, k_EResultBusy, k_EResultIOFailure }

	public enum ELeaderboardDataRequest { k_ELeaderboardDataRequestGlobal, k_ELeaderboardDataRequestGlobalAroundUser }

	public enum ELeaderboardSortMethod { k_ELeaderboardSortMethodAscending, k_ELeaderboardSortMethodDescending }

	public enum ELeaderboardDisplayType { k_ELeaderboardDisplayTypeNumeric }

	public enum ELeaderboardUploadScoreMethod { k_ELeaderboardUploadScoreMethodKeepBest }
}
