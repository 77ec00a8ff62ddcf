/*
 * Gives each test its own temporary replay root with the game's source folders. Write creates
 * replay files made of header lines. Dispose deletes the whole tree, including anything registered
 * under it.
 */
using System;
using System.IO;

namespace ValstatWpfDotNet45Rp.Tests
{
    /// <summary>
    /// A temporary replay folder with the game's folders, and replay files written into it.
    /// </summary>
    public sealed class Replays : IDisposable
    {
        /// <summary>
        /// The GUID keeps roots apart when tests run in parallel.
        /// </summary>
        public string Dir { get; } = Path.Combine(Path.GetTempPath(), "valstat-" + Guid.NewGuid().ToString("N"));

        public Replays()
        {
            foreach (var folder in new[] { "ARCADE", "PRACTICE", "NETWORK", Properties.Settings.Default.WatchDirName })
                Directory.CreateDirectory(Path.Combine(Dir, folder));
        }

        /// <summary>
        /// Registered lies inside Dir, so the recursive delete in Dispose removes it as well.
        /// </summary>
        public string Registered => Path.Combine(Dir, Properties.Settings.Default.RegisteredDirName);

        public string Write(string folder, string file, string mode, string p1, string p2, string winner,
            string version = "2.03", string date = "2016-05-01 21:30:00", string c1 = "AI", string c2 = "NA", string stage = "SPACE ELEVATOR")
        {
            var path = Path.Combine(Dir, folder, file);
            // The loser is derived from the winner: with winner "" (a draw), "" != p1, so p1 is
            // written as loser. The last line is filler after the header.
            File.WriteAllLines(path, new[] {
                "#game=valforce", "#version=" + version, "#date=" + date, "#mode=" + mode,
                "#1,name=" + p1, "#2,name=" + p2, "#1,character=" + c1, "#2,character=" + c2,
                "#stage=" + stage, "#winner=" + winner, "#loser=" + (winner == p1 ? p2 : p1), "game data" });
            return path;
        }

        public void Dispose() => Directory.Delete(Dir, true);
    }
}
