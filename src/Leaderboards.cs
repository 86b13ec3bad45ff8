/*
 * On start, activates the Google Play Games platform and signs in. A leaderboard click shows the
 * leaderboard UI, and signs in first if the user is not signed in yet. Login status is written to
 * loginText. ReportScore posts a score to one fixed leaderboard id and ignores the result.
 */
using UnityEngine;
using UnityEngine.UI;


using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class Leaderboards : MonoBehaviour
{
    public Text loginText;

    void Start()
    {
        PlayGamesPlatform.Activate();
        LogIn();
    }

    public void OnLeaderboardClick()
    {
        if (Social.localUser.authenticated)
        {
            Social.Active.ShowLeaderboardUI();
            loginText.text = "Leaderboard UI Called";
        }
        else if (Social.localUser.authenticated == false)
        {
            // When the user is not signed in, the leaderboard opens only after a successful
            // authentication callback; a failure only updates the status text.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    loginText.text = "Login Success!!";
                    Social.ShowLeaderboardUI();
                }
                else
                {
                    loginText.text = "Login Failed!!";
                    return;
                }
            });
        }
    }

    public void ReportScore(int score)
    {
        Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", (bool success) =>
        {
            return;
        });
    }

    public void LogIn()
    {
        loginText.text = "Login Function Called";
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                loginText.text = "Login Success!!";
            }
            else
            {
                loginText.text = "Login Failed!!";
                return;
            }
        });
    }

    public void SignOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
        loginText.text = "Logged out";
    }
}
