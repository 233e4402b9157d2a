// Stand-in for the Google Play games sign-in helper (GooglePlay) that GooglePlayUiManager calls: a plain stand-in.
// The player is never signed in; the sign-in attempt fails and the achievements and leaderboard screens do not open.
using UnityEngine;

public class GooglePlay
{
    public static readonly GooglePlay instance = new GooglePlay();

    public bool loggedIn;

    internal void StandInReset()
    {
        loggedIn = false;
    }

    public void SignIn()
    {
        loggedIn = false;
        Debug.Log("Google Play games: sign-in failed, not signed in");
    }

    public void SignOut()
    {
        loggedIn = false;
    }

    public void AchivmentsUI()
    {
        Debug.Log("Google Play games: achievements not shown, not signed in");
    }

    public void LeaderBoardUI()
    {
        Debug.Log("Google Play games: leaderboard not shown, not signed in");
    }
}
