/*
 * Runs ValDatabase against a temporary replay folder made by Replays. Update writes four valid
 * replays and one file with no header, then starts an update. The tests then check four things:
 * valid files move under the registered folder by source folder and version, the refused file
 * stays where it was, a new database instance loads the same set, and refresh and restoration
 * behave as expected. Query's defaults return all four replays, and each subset assertion changes
 * one argument. Paths sorts the file paths so comparisons don't depend on the database's order.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ValstatWpfDotNet45Rp.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// The watch folder is both a source folder and a subfolder under the registered folder, so
        /// its name comes from settings rather than a literal.
        /// </summary>
        static string Watch => Properties.Settings.Default.WatchDirName;

        /// <summary>
        /// Writes one replay to each game folder and a file without the header, then updates.
        /// </summary>
        static ValDatabase Update(Replays replays, IReplayParser parser = null)
        {
            // The dates fall on four days in a row, so the date filters can split the set: p
            // (05-01), a (05-02), n (05-03), w (05-04).
            replays.Write("ARCADE", "a.rep", "ARCADE", "Alice", "Bob", "Alice", date: "2016-05-02 10:00:00");
            replays.Write("PRACTICE", "p.rep", "PRACTICE", "Alice", "Carol", "", date: "2016-05-01 10:00:00", c2: "SE");
            // n.rep is the only 2.04 replay and the only one on MIDNIGHT CITY, and Alice plays it
            // as P2 with SE against ME, which lets single flags pick it out.
            replays.Write("NETWORK", "n.rep", "NETWORK", "Bob", "Alice", "Bob", version: "2.04", date: "2016-05-03 10:00:00", c1: "ME", c2: "SE", stage: "MIDNIGHT CITY");
            replays.Write(Watch, "w.rep", "NETWORK", "Carol", "Dave", "Dave", date: "2016-05-04 10:00:00");
            // This file has no header, so the parser refuses it and the status message counts one
            // skip.
            File.WriteAllText(Path.Combine(replays.Dir, "ARCADE", "broken.rep"), "no header\n");
            var database = new ValDatabase(parser ?? new ValforceReplayParser());
            database.StartUpdate(replays.Dir, string.Empty);
            return database;
        }

        static string[] RegisteredPaths(Replays replays) => new[] {
            Path.Combine(replays.Registered, "ARCADE", "V2.03", "a.rep"),
            Path.Combine(replays.Registered, "PRACTICE", "V2.03", "p.rep"),
            Path.Combine(replays.Registered, "NETWORK", "V2.04", "n.rep"),
            Path.Combine(replays.Registered, Watch, "V2.03", "w.rep") };

        /// <summary>
        /// Every mask defaults to all bits set, and the date bounds are enabled only when a value
        /// is passed. In the shown cases, version bit 2 selects 2.04, mode bit 2 selects PRACTICE,
        /// stage bit 128 selects MIDNIGHT CITY, and result bits 1, 2 and 4 select win, loss and
        /// draw.
        /// </summary>
        static ValQuery Query(string[] someNames = null, int version = 3, int mode = 7, int stage = 255, bool isOtherNamesEnabled = false,
            string[] othersNames = null, int someValkyries = 255, int otherValkyries = 255, int result = 7, DateTime? start = null, DateTime? end = null)
            => new ValQuery(version, mode, start.HasValue, start ?? DateTime.MinValue, end.HasValue, end ?? DateTime.MaxValue,
                someNames ?? new[] { "Alice", "Dave" }, isOtherNamesEnabled, othersNames ?? new string[0],
                someValkyries, otherValkyries, stage, result, true, 10, true);

        static string[] Paths(ValDatabase database, ValQuery q = null) => database.GetSubset(q ?? Query()).Select(a => a.FilePath).OrderBy(a => a).ToArray();

        [Fact]
        public void UpdateRegistersTheReplaysAndSkipsTheRefusedFile()
        {
            using (var replays = new Replays()) {
                var database = Update(replays);

                Assert.All(RegisteredPaths(replays), a => Assert.True(File.Exists(a)));
                // The original is gone, so registering moves the file instead of copying it.
                Assert.False(File.Exists(Path.Combine(replays.Dir, "ARCADE", "a.rep")));
                Assert.True(File.Exists(Path.Combine(replays.Dir, "ARCADE", "broken.rep")));
                // Expects four matches in the database, four registered and one skipped.
                Assert.Equal("データベース: 4 試合. 4 件を登録, 1 件をスキップしました.", database.StatusMessage);
                Assert.Equal(100, database.ProgressRate);

                // A fresh instance that only loads sees the same paths, so the update must persist
                // its data under the registered folder.
                var loaded = new ValDatabase(new ValforceReplayParser());
                loaded.Load(replays.Dir, string.Empty);
                Assert.Equal(RegisteredPaths(replays).OrderBy(a => a), Paths(loaded));
            }
        }

        [Fact]
        public void RefreshRecoversTheRegisteredReplays()
        {
            using (var replays = new Replays()) {
                Update(replays);
                // With the database file deleted, refresh can only rebuild the list from the
                // registered replay files themselves.
                File.Delete(Path.Combine(replays.Registered, Properties.Settings.Default.DatabaseFileName));

                var database = new ValDatabase(new ValforceReplayParser());
                database.StartRefresh(replays.Dir, string.Empty);

                Assert.Equal(RegisteredPaths(replays).OrderBy(a => a), Paths(database));
            }
        }

        [Fact]
        public void RestorationMovesTheReplaysBackAndEmptiesTheDatabase()
        {
            using (var replays = new Replays()) {
                Update(replays);

                var database = new ValDatabase(new ValforceReplayParser());
                database.StartRestoration(replays.Dir, string.Empty);

                // Each replay, including the watch-folder one, is expected back in its source
                // folder.
                foreach (var path in new[] { "ARCADE/a.rep", "PRACTICE/p.rep", "NETWORK/n.rep", Watch + "/w.rep" })
                    Assert.True(File.Exists(Path.Combine(replays.Dir, path)), path);
                database.Load(replays.Dir, string.Empty);
                Assert.Empty(Paths(database));
            }
        }

        /// <summary>
        /// The parser asks the database to stop from inside the parse of every file, which makes
        /// the stop land partway through an update.
        /// </summary>
        class StoppingParser : IReplayParser
        {
            public ValDatabase Database { get; set; }
            readonly ValforceReplayParser _parser = new ValforceReplayParser();
            public string SearchPattern => _parser.SearchPattern;
            public ValMatch ToValMatch(FileInfo file, string dir)
            {
                // The stop is requested before this file is parsed, yet the test expects this file
                // still to be registered and nothing after it.
                Database.StopDataProcessing();
                return _parser.ToValMatch(file, dir);
            }
        }

        [Fact]
        public void StoppedUpdateRegistersOnlyTheFirstFile()
        {
            using (var replays = new Replays()) {
                var parser = new StoppingParser();
                var database = new ValDatabase(parser);
                parser.Database = database;
                replays.Write("ARCADE", "a.rep", "ARCADE", "Alice", "Bob", "Alice");
                var second = replays.Write("NETWORK", "n.rep", "NETWORK", "Bob", "Alice", "Bob");
                database.StartUpdate(replays.Dir, string.Empty);

                // The NETWORK file was never reached, so it stays where it was written.
                Assert.True(File.Exists(second));
                database.Load(replays.Dir, string.Empty);
                Assert.Equal(new[] { Path.Combine(replays.Registered, "ARCADE", "V2.03", "a.rep") }, Paths(database));
            }
        }

        [Fact]
        public void SubsetKeepsTheMatchesThatMeetEachCondition()
        {
            using (var replays = new Replays()) {
                var database = Update(replays);
                // Unlike Paths, Files keeps the database's order, so the first assertion also
                // checks that results come oldest first.
                string[] Files(ValQuery q) => database.GetSubset(q).Select(a => Path.GetFileName(a.FilePath)).ToArray();

                Assert.Equal(new[] { "p.rep", "a.rep", "n.rep", "w.rep" }, Files(Query()));
                // w.rep drops out because neither Carol nor Dave is in the target names.
                Assert.Equal(new[] { "p.rep", "a.rep", "n.rep" }, Files(Query(someNames: new[] { "Alice" })));
                Assert.Equal(new[] { "n.rep" }, Files(Query(version: 2)));
                Assert.Equal(new[] { "p.rep" }, Files(Query(mode: 2)));
                Assert.Equal(new[] { "n.rep" }, Files(Query(stage: 128)));
                // Carol is the opponent in p.rep (against Alice) and in w.rep (against Dave).
                Assert.Equal(new[] { "p.rep", "w.rep" }, Files(Query(isOtherNamesEnabled: true, othersNames: new[] { "Carol" })));
                // Only n.rep has Alice on SE, as P2. In p.rep, SE belongs to her opponent, so the
                // character mask applies to the target's side.
                Assert.Equal(new[] { "n.rep" }, Files(Query(someValkyries: 8, someNames: new[] { "Alice" })));
                // Bob plays ME against Alice only in n.rep.
                Assert.Equal(new[] { "n.rep" }, Files(Query(otherValkyries: 4)));
                Assert.Equal(new[] { "a.rep", "w.rep" }, Files(Query(result: 1)));
                Assert.Equal(new[] { "n.rep" }, Files(Query(result: 2)));
                // In p.rep the winner is empty, which counts as a draw.
                Assert.Equal(new[] { "p.rep" }, Files(Query(result: 4)));
                Assert.Equal(new[] { "a.rep", "n.rep", "w.rep" }, Files(Query(start: new DateTime(2016, 5, 2))));
                // a.rep at 10:00 on the end day still passes, so the end bound takes in that whole
                // day.
                Assert.Equal(new[] { "p.rep", "a.rep" }, Files(Query(end: new DateTime(2016, 5, 2))));
            }
        }

        [Fact]
        public void PlayersAreCountedMostFrequentFirst()
        {
            using (var replays = new Replays()) {
                var database = Update(replays);

                // Alice appears in a, p and n; Bob in a and n; Carol in p and w; Dave in w only.
                Assert.Equal(new[] { ("Alice", 3), ("Bob", 2), ("Carol", 2), ("Dave", 1) },
                    database.Players.Select(a => (a.Name, a.Frequency)).OrderBy(a => a.Name));
                Assert.Equal(new[] { 3, 2, 2, 1 }, database.Players.Select(a => a.Frequency));
            }
        }
    }
}
