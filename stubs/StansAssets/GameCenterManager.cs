// Stand-in for Stan's Assets iOS Native Game Center (GameCenterManager, GK_ types): a plain stand-in, not the real service.
// The player is never signed in: authentication fails, scores are received but not submitted.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GK_TimeSpan
{
    TODAY,
    WEEK,
    ALL_TIME
}

public enum GK_CollectionType
{
    GLOBAL,
    FRIENDS
}

public class GK_Player
{
    public string Id { get; private set; }
    public string Alias { get; private set; }

    public GK_Player(string id, string alias)
    {
        Id = id;
        Alias = alias;
    }
}

public class GK_Score
{
    public string LeaderboardId { get; private set; }
    public long LongScore { get; private set; }
    public int Rank { get; private set; }

    public float DecimalFloat_2
    {
        get { return LongScore / 100f; }
    }

    public GK_Score(string leaderboardId, long score, int rank)
    {
        LeaderboardId = leaderboardId;
        LongScore = score;
        Rank = rank;
    }
}

public class GK_Leaderboard
{
    internal GK_Score CurrentPlayerScore;

    public GK_Leaderboard(string id)
    {
        CurrentPlayerScore = new GK_Score(id, 0, 0);
    }

    /// <summary>
    /// Both arguments are ignored, so every time span and collection gives the same kept score. The
    /// real leaderboard keeps a separate player score for each time span and collection.
    /// </summary>
    public GK_Score GetCurrentPlayerScore(GK_TimeSpan timeSpan, GK_CollectionType collection)
    {
        return CurrentPlayerScore;
    }
}

public class GK_LeaderboardResult : ISN_Result
{
    public GK_Leaderboard Leaderboard { get; private set; }

    public GK_LeaderboardResult(GK_Leaderboard leaderboard, ISN_Error error) : base(error)
    {
        Leaderboard = leaderboard;
    }
}

public static class GameCenterManager
{
    public static event Action<ISN_Result> OnAuthFinished;
    public static event Action<GK_LeaderboardResult> OnScoreSubmitted;
    public static event Action<GK_LeaderboardResult> OnLeadrboardInfoLoaded;

    static readonly Dictionary<string, GK_Leaderboard> leaderboards = new Dictionary<string, GK_Leaderboard>();

    public static GK_Player Player
    {
        get { return null; }
    }

    internal static void StandInReset()
    {
        OnAuthFinished = null;
        OnScoreSubmitted = null;
        OnLeadrboardInfoLoaded = null;
        leaderboards.Clear();
    }

    static ISN_Error NotSignedIn()
    {
        return new ISN_Error(6, "The local player has not been authenticated.");
    }

    static GK_Leaderboard GetLeaderboard(string id)
    {
        if (!leaderboards.ContainsKey(id))
        {
            leaderboards[id] = new GK_Leaderboard(id);
        }
        return leaderboards[id];
    }

    public static void Init()
    {
        ISN_Logger.Log("Game Center: player not signed in", LogType.Log);
        if (OnAuthFinished != null)
        {
            OnAuthFinished(new ISN_Result(NotSignedIn()));
        }
    }

    /// <summary>The score reaches the stand-in and is kept as the player's latest, but the submission fails: not signed in.</summary>
    public static void ReportScore(long score, string leaderboardId, long context)
    {
        GK_Leaderboard leaderboard = GetLeaderboard(leaderboardId);
        leaderboard.CurrentPlayerScore = new GK_Score(leaderboardId, score, 0);
        ISN_Logger.Log("Game Center: score " + score + " for " + leaderboardId + " not submitted, player not signed in", LogType.Log);
        if (OnScoreSubmitted != null)
        {
            OnScoreSubmitted(new GK_LeaderboardResult(leaderboard, NotSignedIn()));
        }
    }

    /// <summary>
    /// The event is raised at once, inside this call, and always carries the not-signed-in error.
    /// The real manager loads the leaderboard from Game Center and answers later.
    /// </summary>
    public static void LoadLeaderboardInfo(string leaderboardId)
    {
        if (OnLeadrboardInfoLoaded != null)
        {
            OnLeadrboardInfoLoaded(new GK_LeaderboardResult(GetLeaderboard(leaderboardId), NotSignedIn()));
        }
    }

    /// <summary>
    /// Only writes to the log, where the real manager opens the Game Center leaderboard view.
    /// </summary>
    public static void ShowLeaderboards()
    {
        ISN_Logger.Log("Game Center: leaderboards not shown, player not signed in", LogType.Log);
    }
}
