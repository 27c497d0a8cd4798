// Stand-in of the outside services (Unity Analytics, Google Play Games, Game Center through
// Social): they print what they are given and keep it for the host; callbacks answer true.
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics {
    public static class Analytics {
        public static readonly List<(string name, IDictionary<string, object> data)> events = new List<(string, IDictionary<string, object>)>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
            events.Add((customEventName, eventData));
            Console.WriteLine("Analytics " + customEventName + ": " + string.Join(", ", eventData));
        }
    }
}

namespace UnityEngine {
    public static class Social {
        public static readonly List<(string board, long score)> scores = new List<(string, long)>();

        public static void ReportScore(long score, string board, Action<bool> callback) {
            scores.Add((board, score));
            Console.WriteLine("Leaderboard " + board + ": " + score);
            callback(true);
        }
    }
}

namespace GooglePlayGames {
    public class PlayGamesPlatform {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

        // stesso registro dei punteggi di Social
        public void ReportScore(long score, string board, Action<bool> callback) {
            UnityEngine.Social.ReportScore(score, board, callback);
        }
    }
}
