using UnityEngine;
using System.Collections;
using Steamworks;

// Usage Instructions:
// 1. Create your leaderboards in SteamWorks on the website
// 2. Build the leaderboards in SteamWorks (for some reason after you create them nothing looks different, and no
// info can be found from SteamCMD. Until you click the Build Leaderboards button at the bottom of the leadboards editor page)
// 2. Paste the k_LeaderboardNames array and the k_nNumLeaderboards into SteamLeaderboards.cs
// 3. Call the FindLeaderboards() function (this must be called to enumerate the handles for each leaderboard before
//the leaderboards can be uploaded to or downloaded from)
// 4. Call the GetLeaderboard function to download the leaderboard of your choice
//5. Call UploadScore to upload scores to your leaderboards. Once the score achieves a new highscore the leaderboard
//will be updated the next time the user goes into steam overlay and looks at the leaderboards


public class SteamLeaderboards : MonoBehaviour {		// For updating the Steam leaderboards using the SteamWorks API

	/// <summary>
	/// Caps both the range requested in GetLeaderboard and the number of entries copied out in
	/// OnLeaderboardDownloadedEntries.
	/// </summary>
	public const int k_nMaxLeaderboardEntries = 10;	// Only 10 score entries are able to be read
	
	public const int k_nNumLeaderboards = 2;		// Number of leaderboards

	/// <summary>
	/// Handles are indexed by the int value of a Leaderboard, so this order must match that enum's
	/// values 0 and 1.
	/// </summary>
	public readonly string[] k_LeaderboardNames =	// Leaderboard names
		new string[k_nNumLeaderboards] { "Trolls Defeated", "Faces Palmed" };

	// Leaderboard handles
	private SteamLeaderboard_t[] m_LeaderboardHandles = new SteamLeaderboard_t[k_nNumLeaderboards];
	private CallResult<LeaderboardFindResult_t> m_callResultFindLeaderboard;
	private CallResult<LeaderboardScoresDownloaded_t> m_callResultDownloadedEntries;
	private CallResult<LeaderboardScoreUploaded_t> m_callResultUploadScore;

	// Loading state
	private bool m_bLoading;
	/// <summary>
	/// Set by GetLeaderboard and cleared when its result arrives. Unlike m_bLoading, it never
	/// blocks a new download.
	/// </summary>
	private bool m_bDownloading;
	/// <summary>
	/// Reflects the most recent download only; failures while finding leaderboards do not set it.
	/// </summary>
	private bool m_bIOFailure;

	public delegate void LeaderboardDownloadedDelegate(LeaderboardEntry_t[] t);		// Callback upon completion
	public delegate void ScoreUploadedDelegate();
	/// <summary>
	/// SetCallbacks assigns these rather than adding, so each call replaces the previous handlers
	/// and null clears them.
	/// </summary>
	private event LeaderboardDownloadedDelegate m_LeaderboardDownloadedCallback;
	private event ScoreUploadedDelegate m_ScoreUploadedCallback;

	
	/// <summary>
	/// Must run before GetLeaderboard or UploadScore, which use the CallResults created here. It
	/// must also run only once Steam is initialized, because FindLeaderboards calls SteamUserStats
	/// directly.
	/// </summary>
	public void Init () {

		// Setup the call back funcitons
		m_callResultFindLeaderboard = CallResult<LeaderboardFindResult_t>.Create(OnFindLeaderboard);
		m_callResultUploadScore = CallResult<LeaderboardScoreUploaded_t>.Create(OnScoreUploaded);
		m_callResultDownloadedEntries = CallResult<LeaderboardScoresDownloaded_t>.Create (OnLeaderboardDownloadedEntries);

		FindLeaderboards ();	// Load the leaderboards

		// Warning that the leaderboard names don't match the set number of leaderboards
		if (k_LeaderboardNames.Length != k_nNumLeaderboards) {
			Debug.LogWarning("Leaderboard and k_LeaderboardNames are not in sync!");
		}
	}

	/// <summary>
	/// Sets up the call backs.
	/// </summary>
	/// <param name="OnLeaderboardDownloaded">Upon leaderboard downloaded.</param>
	/// <param name="OnScoreUploaded">Upon score uploaded.</param>
	public void SetCallbacks (LeaderboardDownloadedDelegate OnLeaderboardDownloaded = null, ScoreUploadedDelegate OnScoreUploaded = null)
	{
		m_LeaderboardDownloadedCallback = OnLeaderboardDownloaded;
		m_ScoreUploadedCallback = OnScoreUploaded;
	}

	/// <summary>
	/// Gets the current state of the class.
	/// </summary>
	/// <returns>Returns the result of the Steam call.</returns>
	public EResult GetCurrentState ()
	{
		if (!SteamManager.Initialized)
			return EResult.k_EResultFail;
		if (m_bLoading || m_bDownloading)
			return EResult.k_EResultBusy;
		if (m_bIOFailure)
			return EResult.k_EResultIOFailure;
		return EResult.k_EResultOK;
	}

	/// <summary>
	/// Gets the selected leaderboard and calls the OnDownloadedCallback.
	/// </summary>
	/// <returns><c>true</c> if successful</returns>
	/// <param name="board">Selected leaderboard</param>
	/// <param name="requesttype">Nearby or Top score request</param>
	public bool GetLeaderboard (Leaderboard board, ELeaderboardDataRequest requesttype)
	{
		if (!SteamManager.Initialized)
			return false;
		// While a find is in flight the download is deferred to a coroutine, and false is returned
		// even though the download will run later. Each call made meanwhile starts its own retry.
		if (m_bLoading) {
			StartCoroutine (RetryGetLeaderboard (board, requesttype));
			return false;
		}
		
		int readfrom = 0;
		// Around the user the window runs from -5 to +5 relative to the user; otherwise it starts
		// at 0.
		if (requesttype == ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser)
			readfrom = -5;
		
		SteamAPICall_t handle = SteamUserStats.DownloadLeaderboardEntries(m_LeaderboardHandles[(int)board],
		                                                                  requesttype, readfrom, readfrom + k_nMaxLeaderboardEntries);
		
		m_callResultDownloadedEntries.Set(handle);
		m_bDownloading = true;
		
		return true;
	}

	/// <summary>
	/// Uploads the score to the specified leaderboard.
	/// </summary>
	/// <param name="leaderboard">Leaderboard prefix.</param>
	/// <param name="score">Score.</param>
	public void UploadScore (Leaderboard leaderboard, int score)
	{
		if (!SteamManager.Initialized)
			return;
		
		// A zero handle means this board has not been found yet, and the score is then dropped,
		// not queued. KeepBest makes Steam keep the better of the stored and new score.
		if (m_LeaderboardHandles[(int)leaderboard] != (SteamLeaderboard_t)0)
		{
			SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(m_LeaderboardHandles[(int)leaderboard], ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, score, null, 0);
			m_callResultUploadScore.Set(hSteamAPICall);
		}
	}

	/// <summary>
	/// Coroutine to retrieve the leaderboard.
	/// </summary>
	/// <returns>The get leaderboard.</returns>
	/// <param name="board">Selected leaderboard</param>
	/// <param name="requesttype">Nearby or Top score request</param>
	private IEnumerator RetryGetLeaderboard (Leaderboard board, ELeaderboardDataRequest requesttype)
	{
		while (m_bLoading)
			yield return null;
		
		GetLeaderboard(board, requesttype);
	}

	/// <summary>
	/// Finds the leaderboards.
	/// </summary>
	private void FindLeaderboards ()
	{
		// Finds one board per call: the first with no handle. OnFindLeaderboard calls back here,
		// so boards are found one after another until none is left; then no call is made and
		// m_bLoading stays false. The sort and display settings apply only when Steam creates a
		// missing board.
		SteamAPICall_t hSteamAPICall = SteamAPICall_t.Invalid;
		for (int i = 0; i < k_nNumLeaderboards; i++)
		{
			if (m_LeaderboardHandles[i] == (SteamLeaderboard_t)0)
			{
				hSteamAPICall = SteamUserStats.FindOrCreateLeaderboard(k_LeaderboardNames[i], ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending, ELeaderboardDisplayType.k_ELeaderboardDisplayTypeNumeric);
				break;
			}
		}
		
		if (hSteamAPICall != SteamAPICall_t.Invalid)
		{
			m_callResultFindLeaderboard.Set(hSteamAPICall);
			m_bLoading = true;
		}
	}

	/// <summary>
	/// Find the matching leaderboard onces downloaded from Steam and call FindLeaderboards to finalize it.
	/// </summary>
	/// <param name="pFindLeaderboardResult">P find leaderboard result.</param>
	/// <param name="bIOFailure">If set to <c>true</c> b IO failure.</param>
	private void OnFindLeaderboard(LeaderboardFindResult_t pFindLeaderboardResult, bool bIOFailure)
	{
		// Cleared before the checks, so an IO failure or a missing board ends the chain. Boards
		// not yet found keep handle 0, and uploads to them are skipped.
		m_bLoading = false;
		if (bIOFailure)
			return;
		if (pFindLeaderboardResult.m_bLeaderboardFound == 0)
		{
			Debug.LogWarning("Could not find Leaderboard, was it named correctly?");
			return;
		}
		string pchLeaderboardName = SteamUserStats.GetLeaderboardName(pFindLeaderboardResult.m_hSteamLeaderboard);
		for (int i = 0; i < k_nNumLeaderboards; i++)
		{
			if (pchLeaderboardName == k_LeaderboardNames[i])
			{
				m_LeaderboardHandles[i] = pFindLeaderboardResult.m_hSteamLeaderboard;
				break;
			}
		}
		
		FindLeaderboards();
		
	}

	/// <summary>
	/// Raises the leaderboard downloaded entries event.
	/// </summary>
	/// <param name="pLeaderboardScoresDownloaded">P leaderboard scores downloaded.</param>
	/// <param name="bIOFailure">If set to <c>true</c> b IO failure.</param>
	private void OnLeaderboardDownloadedEntries(LeaderboardScoresDownloaded_t pLeaderboardScoresDownloaded, bool bIOFailure)
	{
		m_bDownloading = false;
		m_bIOFailure = bIOFailure;
		
		if (!bIOFailure)
		{
			// Never copies more than k_nMaxLeaderboardEntries, even if Steam returns more.
			int count = Mathf.Min(pLeaderboardScoresDownloaded.m_cEntryCount, k_nMaxLeaderboardEntries);
			LeaderboardEntry_t[] array = new LeaderboardEntry_t[count];
			for (int i = 0; i < count; i++)
			{
				SteamUserStats.GetDownloadedLeaderboardEntry(pLeaderboardScoresDownloaded.m_hSteamLeaderboardEntries, i, out array[i], null, 0);
			}
			// Called only on success; after a failure, callers learn of it only through
			// GetCurrentState.
			if (m_LeaderboardDownloadedCallback != null)
				m_LeaderboardDownloadedCallback(array);
		}
	}

	/// <summary>
	/// Raises the score uploaded event.
	/// </summary>
	/// <param name="pScoreUploadedResult">P score uploaded result.</param>
	/// <param name="bIOFailure">If set to <c>true</c> b IO failure.</param>
	private void OnScoreUploaded (LeaderboardScoreUploaded_t pScoreUploadedResult, bool bIOFailure)
	{
		// Fires only when Steam accepted the upload and the stored score changed. With KeepBest, a
		// score that does not beat the best raises nothing.
		if (pScoreUploadedResult.m_bSuccess == 1 && pScoreUploadedResult.m_bScoreChanged == 1)
		{
			if (m_ScoreUploadedCallback != null)
				m_ScoreUploadedCallback();
		}
	}
}
