/*
 * Names the leaderboard kinds as enum values numbered from zero.
 */
using System.Security.Cryptography;

public enum Leaderboard
{
    Quickest_Win,
    Feet_Traveled,
    /// <summary>
    /// Equals 2, the count of members above.
    /// </summary>
    TOTAL_LEADERBOARDS,
}
