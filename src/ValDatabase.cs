using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HideBehind.Wpf;
using ValstatWpfDotNet45Rp.Properties;

namespace ValstatWpfDotNet45Rp
{
    /// <summary>
    /// The registered replays of one replay folder, kept as an XML file in its registered folder.
    /// Update, refresh and restoration run synchronously; ValHub calls them on a worker thread.
    /// </summary>
    public class ValDatabase : BindableBase, IDatabaseManager
    {
        IReplayParser Parser { get; }
        List<ValMatch> Matches { get; set; } = new List<ValMatch>();
        volatile bool _isStopRequested;
        string _statusMessage;
        double _progressRate;

        public ObservableCollection<ValPlayer> Players { get; } = new ObservableCollection<ValPlayer>();
        public string StatusMessage { get => _statusMessage; private set => SetProperty(ref _statusMessage, value); }
        public double ProgressRate { get => _progressRate; private set => SetProperty(ref _progressRate, value); }

        public ValDatabase(IReplayParser parser) => Parser = parser;

        public string LoadTargetDirName() => Settings.Default.TargetDirName;

        public void SaveTargetDirName(string targetDirName)
        {
            Settings.Default.TargetDirName = targetDirName;
            Settings.Default.Save();
        }

        /// <summary>
        /// The registered folder with a trailing separator, the form ValMatch stores paths against.
        /// </summary>
        static string GetRegisteredDir(string replayDir)
            => Path.Combine(replayDir, Settings.Default.RegisteredDirName) + Path.DirectorySeparatorChar;

        public void Load(string replayPath, string targetDirName)
        {
            var registeredDir = GetRegisteredDir(Path.Combine(replayPath, targetDirName));
            var databaseFile = registeredDir + Settings.Default.DatabaseFileName;
            Matches = File.Exists(databaseFile)
                ? XElement.Load(databaseFile).Elements(Settings.Default.MatchElementName).Select(a => new ValMatch(a, registeredDir)).ToList()
                : new List<ValMatch>();
            ShowStatus(string.Empty);
        }

        /// <summary>
        /// Moves each replay of the game's folders to its registered path and records it.
        /// </summary>
        public void StartUpdate(string replayPath, string targetDirName)
        {
            Load(replayPath, targetDirName);
            var replayDir = Path.Combine(replayPath, targetDirName);
            var files = Env.Modes.Concat(new[] { Settings.Default.WatchDirName })
                .Select(a => new DirectoryInfo(Path.Combine(replayDir, a)))
                .Where(a => a.Exists)
                .SelectMany(a => a.GetFiles(Parser.SearchPattern))
                .ToList();
            Process(replayDir, files, file => {
                var match = Parser.ToValMatch(file, replayDir);
                Directory.CreateDirectory(Path.GetDirectoryName(match.FilePath));
                file.MoveTo(match.FilePath);
                Matches.Add(match);
            }, "登録");
        }

        /// <summary>
        /// Rebuilds the database from the replays that lie under the registered folder.
        /// </summary>
        public void StartRefresh(string replayPath, string targetDirName)
        {
            Matches = new List<ValMatch>();
            var replayDir = Path.Combine(replayPath, targetDirName);
            var registeredDir = new DirectoryInfo(GetRegisteredDir(replayDir));
            var files = registeredDir.Exists
                ? registeredDir.GetFiles(Parser.SearchPattern, SearchOption.AllDirectories).ToList()
                : new List<FileInfo>();
            Process(replayDir, files, file => Matches.Add(Parser.ToValMatch(file, replayDir)), "登録");
        }

        /// <summary>
        /// Moves each registered replay back to its game folder:
        /// &lt;registered&gt;\folder\V&lt;version&gt;\x.rep becomes folder\x.rep.
        /// </summary>
        public void StartRestoration(string replayPath, string targetDirName)
        {
            Load(replayPath, targetDirName);
            var replayDir = Path.Combine(replayPath, targetDirName);
            Process(replayDir, Matches.ToList(), match => {
                var file = new FileInfo(match.FilePath);
                file.MoveTo(Path.Combine(replayDir, file.Directory.Parent.Name, file.Name));
                Matches.Remove(match);
            }, "復元");
        }

        public void StopDataProcessing() => _isStopRequested = true;

        /// <summary>
        /// Runs the step on each item until stopped; an item the step throws for is left as it is
        /// and counted as skipped. The database is saved at the end, also when stopped.
        /// </summary>
        void Process<T>(string replayDir, IList<T> items, Action<T> step, string verb)
        {
            _isStopRequested = false;
            ProgressRate = 0;
            int done = 0, skipped = 0;
            foreach (var item in items) {
                if (_isStopRequested) break;
                try {
                    step(item);
                    done++;
                }
                catch (Exception) {
                    skipped++;
                }
                ProgressRate = 100.0 * (done + skipped) / items.Count;
            }
            var registeredDir = GetRegisteredDir(replayDir);
            Directory.CreateDirectory(registeredDir);
            new XElement(Settings.Default.RootElementName, Matches.Select(a => a.ToXElement(registeredDir)))
                .Save(registeredDir + Settings.Default.DatabaseFileName);
            ShowStatus(" " + done + " 件を" + verb + ", " + skipped + " 件をスキップしました.");
        }

        void ShowStatus(string runMessage)
        {
            var players = Matches.SelectMany(a => new[] { a.P1Name, a.P2Name })
                .GroupBy(a => a)
                .Select(a => new ValPlayer(a.Key, a.Count()))
                .OrderByDescending(a => a.Frequency)
                .ToList();
            Players.Clear();
            foreach (var player in players) Players.Add(player);
            StatusMessage = "データベース: " + Matches.Count + " 試合." + runMessage;
        }

        /// <summary>
        /// The loaded matches that meet every condition of the query, oldest first. The target
        /// side is the player named in SomeNames (P1 tried first); the other side is the opponent.
        /// </summary>
        public IEnumerable<ValMatch> GetSubset(ValQuery q)
            => Matches.Where(a => IsMatching(a, q)).OrderBy(a => a.Date).ToList();

        static bool IsMatching(ValMatch m, ValQuery q)
        {
            var isTargetP1 = q.SomeNames.Contains(m.P1Name);
            if (!isTargetP1 && !q.SomeNames.Contains(m.P2Name)) return false;
            var (target, opponent, opponentName) = isTargetP1
                ? (m.P1Character, m.P2Character, m.P2Name)
                : (m.P2Character, m.P1Character, m.P1Name);
            return (q.Version.Value & m.Version.Value) != 0
                && (q.Mode.Value & m.Mode.Value) != 0
                && (q.Stage.Value & m.Stage.Value) != 0
                && (!q.IsOtherNamesEnabled || q.OthersNames.Contains(opponentName))
                && (q.SomeValkyries.Value & target.Value) != 0
                && (q.OtherValkyries.Value & opponent.Value) != 0
                && (q.Result.Value & ValStatistics.ResultOf(m, q.SomeNames)) != 0
                && (!q.IsStartDateEnabled || m.Date.Date >= q.StartDate.Date)
                && (!q.IsEndDateEnabled || m.Date.Date <= q.EndDate.Date);
        }
    }
}
