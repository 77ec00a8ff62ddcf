/*
 * Drives MainViewModel through its commands, which finish in the background, so WaitFor polls
 * until the expected state appears. WriteRecorder stands up a shell script under the name of the
 * program the view model launches. The script writes each argument it gets to a .args file, so a
 * test can read back exactly what was passed. The script and chmod need a Unix-like host with
 * /bin/sh.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ValstatWpfDotNet45Rp.Tests
{
    public class MainViewModelTests
    {
        /// <summary>
        /// Polls every 20 ms and fails the test once 20 seconds have passed.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            var timer = Stopwatch.StartNew();
            while (!condition()) {
                Assert.True(timer.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Writes a shell script that stands in for a program and records its arguments, one a line.
        /// </summary>
        static string WriteRecorder(string dir, string name)
        {
            var path = Path.Combine(dir, name);
            // printf '%s\n' "$@" writes each argument on its own line, so a path containing spaces
            // stays one line only if it arrived as one argument.
            File.WriteAllText(path, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"" + path + ".args\"\n");
            // WaitForExit makes sure the script is executable before any test starts it.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            // Returns the path of the arguments file, not of the script.
            return path + ".args";
        }

        [Fact]
        public void UpdateThenAggregate()
        {
            using (var replays = new Replays()) {
                replays.Write("ARCADE", "a.rep", "ARCADE", "Alice", "Bob", "Alice");
                replays.Write("NETWORK", "n.rep", "NETWORK", "Bob", "Alice", "Bob");
                replays.Write("PRACTICE", "p.rep", "PRACTICE", "Alice", "Carol", "Alice");
                var vm = new MainViewModel();
                vm.ReplayDirPath.Value = replays.Dir;
                vm.TargetDirName.Value = string.Empty;

                vm.Update.Execute();
                // The ready flag is checked too, because the player list can fill before the
                // update has finished.
                WaitFor(() => vm.PlayerList.Count == 3 && vm.IsReadyForUpdate.Value);
                Assert.Equal(("Alice", 3), (vm.PlayerList[0].Name, vm.PlayerList[0].Frequency));

                vm.SomePlayers.Add(vm.PlayerList[0]);
                vm.Aggregate.Execute();
                WaitFor(() => vm.ResultMessage.Value != null && vm.StatisticsList.Count == 1);
                // Alice won a and p and lost n: 2 of 3 is 66.7%.
                Assert.StartsWith("[結果] Alice (すべてのキャラクター): 3戦 2勝 1敗 0分 勝率 66.7%", vm.ResultMessage.Value);
                Assert.Equal(new[] { "a.rep", "n.rep", "p.rep" }, vm.ResultingMatchList.Select(a => Path.GetFileName(a.FilePath)).OrderBy(a => a));
                Assert.Equal(3, vm.StatisticsList[0].Matches);
            }
        }

        [Fact]
        public void OpenReplayStartsTheGameWithTheQuotedPath()
        {
            using (var replays = new Replays()) {
                // The recorder sits in replays.Dir, the parent of the ReplayPath set next, under
                // the name the test expects to be started.
                var args = WriteRecorder(replays.Dir, "valforce203.exe");
                Properties.Settings.Default.ReplayPath = Path.Combine(replays.Dir, "replay");
                // The folder name has a space, so the single recorded line proves the path was
                // passed quoted.
                var file = Path.Combine(replays.Dir, "a folder", "x.rep");

                new MainViewModel().OpenReplay.Execute(new ValMatch(1, DateTime.Now, 1, "Alice", "Bob", 1, 1, 1, "Alice", file));

                // The redirect creates the file before printf writes to it, so the test waits for
                // content, not just for the file.
                WaitFor(() => File.Exists(args) && File.ReadAllText(args).Length > 0);
                Assert.Equal(new[] { file }, File.ReadAllLines(args));
            }
        }

        [Fact]
        public void ShowInExplorerSelectsTheFile()
        {
            using (var replays = new Replays()) {
                var args = WriteRecorder(replays.Dir, Properties.Settings.Default.ExplorerExe);
                var path = Environment.GetEnvironmentVariable("PATH");
                // Putting the temporary folder first on PATH makes the recorder be found ahead of
                // any real program with that name.
                Environment.SetEnvironmentVariable("PATH", replays.Dir + Path.PathSeparator + path);
                var file = Path.Combine(replays.Dir, "x.rep");
                try {
                    new MainViewModel().ShowInExplorer.Execute(new ValMatch(1, DateTime.Now, 1, "Alice", "Bob", 1, 1, 1, "Alice", file));
                    WaitFor(() => File.Exists(args) && File.ReadAllText(args).Length > 0);
                }
                finally {
                    // PATH is process-wide, so it is restored even when the wait times out.
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                // Expects exactly one argument, /select, followed directly by the file path.
                Assert.Equal(new[] { "/select," + file }, File.ReadAllLines(args));
            }
        }
    }
}
