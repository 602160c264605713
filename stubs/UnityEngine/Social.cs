// Stand-in for Unity's Social API, served here by a plain local stand-in of the Google Play Games
// service. Sign-in succeeds for a local player. Achievement progress and leaderboard scores are
// kept in a text file at $PLAY_GAMES_FILE (by default playgames.txt in the temp folder), in lines
// "achievement <id> <percent>" and "score <leaderboard id> <score>"; it outlives PlayerPrefs, as
// the service outlives a reinstall. The two Show...UI calls print what the service's screens show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using UnityEngine.SocialPlatforms;
using static System.FormattableString;

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
        bool completed { get; }
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback) => callback(true);
    }

    class Achievement : IAchievement
    {
        public string id { get; set; }
        public double percentCompleted { get; set; }
        public bool completed => percentCompleted >= 100;
    }

    static class PlayGamesService
    {
        static string FilePath => Environment.GetEnvironmentVariable("PLAY_GAMES_FILE") ?? Path.Combine(Path.GetTempPath(), "playgames.txt");

        internal static List<Achievement> Read(out List<(string board, long score)> scores)
        {
            var lines = (File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0]).Select(l => l.Split(' ')).ToList();
            scores = lines.Where(l => l[0] == "score").Select(l => (l[1], long.Parse(l[2]))).ToList();
            return lines.Where(l => l[0] == "achievement")
                .Select(l => new Achievement { id = l[1], percentCompleted = double.Parse(l[2], CultureInfo.InvariantCulture) }).ToList();
        }

        internal static void Write(List<Achievement> achievements, List<(string board, long score)> scores) =>
            File.WriteAllLines(FilePath, achievements.Select(a => Invariant($"achievement {a.id} {a.percentCompleted}"))
                .Concat(scores.Select(s => $"score {s.board} {s.score}")));
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public static class GameCenterPlatform
    {
        public static void ResetAllAchievements(Action<bool> callback)
        {
            PlayGamesService.Read(out var scores);
            PlayGamesService.Write(new List<Achievement>(), scores);
            callback(true);
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void LoadAchievements(Action<IAchievement[]> callback) => callback(PlayGamesService.Read(out _).ToArray());

        /// <summary>Progress never goes back: the higher of the kept and the reported percent stays.</summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            var achievements = PlayGamesService.Read(out var scores);
            var achievement = achievements.Find(a => a.id == achievementID);
            if (achievement == null)
                achievements.Add(achievement = new Achievement { id = achievementID });
            achievement.percentCompleted = Math.Max(achievement.percentCompleted, progress);
            PlayGamesService.Write(achievements, scores);
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            var achievements = PlayGamesService.Read(out var scores);
            scores.Add((board, score));
            PlayGamesService.Write(achievements, scores);
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("[achievements]");
            foreach (var a in PlayGamesService.Read(out _))
                Console.WriteLine(Invariant($"  {a.id} {a.percentCompleted}% {(a.completed ? "completed" : "in progress")}"));
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[leaderboards]");
            PlayGamesService.Read(out var scores);
            foreach (var board in scores.GroupBy(s => s.board))
                Console.WriteLine("  " + board.Key + ": " + string.Join(", ", board.Select(s => s.score).OrderByDescending(s => s)));
        }
    }
}
