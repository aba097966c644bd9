// Stand-in for the game service (UnityEngine.Social and UnityEngine.SocialPlatforms): sign-in is
// not rebuilt. Authenticate signs a local player in, ReportScore keeps the best score of each
// board and answers true, and ShowLeaderboardUI prints the boards.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string userName { get; }
        string id { get; }
        bool underage { get; }
    }

    internal class LocalPlayer : ILocalUser
    {
        public bool authenticated { get; private set; }
        public string userName { get { return authenticated ? "local player" : ""; } }
        public string id { get { return authenticated ? "local" : ""; } }
        public bool underage { get { return false; } }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            PlayerLoop.Out.WriteLine("game service: signed in as " + userName);
            callback(true);
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static readonly SortedDictionary<string, long> boards = new SortedDictionary<string, long>();

        public static ILocalUser localUser { get; private set; } = new LocalPlayer();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!boards.TryGetValue(board, out best) || score > best) boards[board] = score;
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            if (boards.Count == 0) PlayerLoop.Out.WriteLine("leaderboard: no scores");
            foreach (KeyValuePair<string, long> board in boards)
                PlayerLoop.Out.WriteLine("leaderboard " + board.Key + ": " + localUser.userName + " " + board.Value);
        }

        internal static void Reset()
        {
            boards.Clear();
            localUser = new LocalPlayer();
        }
    }
}
