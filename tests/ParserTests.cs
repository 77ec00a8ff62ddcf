/*
 * Feeds replays written by Replays to ValforceReplayParser.ToValMatch, together with the replay
 * root. The tests check the parsed fields and the returned FilePath, which is the target under the
 * registered folder by source folder and version and not the file's current place. A file whose
 * first line isn't the header must make the parse throw.
 */
using System;
using System.IO;
using Xunit;

namespace ValstatWpfDotNet45Rp.Tests
{
    public class ParserTests
    {
        [Fact]
        public void ArcadeReplayGivesItsFieldsAndRegisteredPath()
        {
            using (var replays = new Replays()) {
                // Stage and second character override the defaults so that non-default values are
                // seen to be read.
                var path = replays.Write("ARCADE", "a.rep", "ARCADE", "Alice", "Bob", "Alice", stage: "MIDNIGHT CITY", c2: "EL");
                var match = new ValforceReplayParser().ToValMatch(new FileInfo(path), replays.Dir);

                Assert.Equal(Path.Combine(replays.Registered, "ARCADE", "V2.03", "a.rep"), match.FilePath);
                Assert.Equal("2.03", match.Version.Version);
                Assert.Equal(new DateTime(2016, 5, 1, 21, 30, 0), match.Date);
                Assert.Equal("ARCADE", match.Mode.Mode);
                Assert.Equal(("Alice", "Bob", "Alice"), (match.P1Name, match.P2Name, match.Winner));
                // The codes AI and EL resolve to full character names.
                Assert.Equal(("神凪アイ", "美澤エレナ"), (match.P1Character.FullName, match.P2Character.FullName));
                Assert.Equal("MIDNIGHT CITY", match.Stage.Stage);
            }
        }

        [Fact]
        public void NetworkReplayInWatchFolderMapsUnderRegisteredWatchFolder()
        {
            using (var replays = new Replays()) {
                var watch = Properties.Settings.Default.WatchDirName;
                // The 2.04 version picks the V2.04 folder, and the watch folder name is kept under
                // the registered folder.
                var path = replays.Write(watch, "w.rep", "NETWORK", "Alice", "Bob", "Bob", version: "2.04");
                var match = new ValforceReplayParser().ToValMatch(new FileInfo(path), replays.Dir);

                Assert.Equal(Path.Combine(replays.Registered, watch, "V2.04", "w.rep"), match.FilePath);
                Assert.Equal("NETWORK", match.Mode.Mode);
            }
        }

        [Fact]
        public void FileWithoutHeaderIsRefused()
        {
            using (var replays = new Replays()) {
                var path = Path.Combine(replays.Dir, "ARCADE", "x.rep");
                // A version line further down isn't enough; the test expects refusal when the
                // header line is missing.
                File.WriteAllText(path, "not a replay\n#version=2.03\n");
                Assert.ThrowsAny<Exception>(() => new ValforceReplayParser().ToValMatch(new FileInfo(path), replays.Dir));
            }
        }
    }
}
