// Stand-in for Google Play Games' Social platform: sign-in always succeeds, and each leaderboard
// keeps the best score reported by the signed-in user.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        /// <summary>
        /// Makes Play Games the platform that Social forwards to.
        /// </summary>
        public static void Activate()
        {
            Social.Active = instance ??= new PlayGamesPlatform();
        }

        public ILocalUser localUser => user;

        public void SignOut()
        {
            user.authenticated = false;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && (!boards.TryGetValue(board, out long best) || score > best))
            {
                boards[board] = score;
            }
            callback(user.authenticated);
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboards:" + (boards.Count == 0 ? " no scores yet" : ""));
            foreach (KeyValuePair<string, long> board in boards)
            {
                Console.WriteLine("  " + board.Key + ": " + board.Value);
            }
        }
    }
}
