/*
 * Holds fixed lists of versions, play modes, match results, short codes, stages and full names,
 * and adds an extension method that launches the replay of a match. Each list is wrapped with
 * Array.AsReadOnly, so callers can read elements but not replace them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;

namespace ValstatWpfDotNet45Rp
{
    public static class Env {
        public static ReadOnlyCollection<string> Versions =
                Array.AsReadOnly(
                    new string[] {
                        "2.03",
                        "2.04"
                    }
                );
        public static ReadOnlyCollection<string> Modes =
                Array.AsReadOnly(
                    new string[] {
                        "ARCADE",
                        "PRACTICE",
                        "NETWORK"
                    }
                );
        public static ReadOnlyCollection<string> Results =
                Array.AsReadOnly(
                    new string[] {
                        "勝ち",
                        "負け",
                        "引き分け"
                    }
                );
        /// <summary>
        /// Shorthands, Stages and FullNames each hold eight entries, so an index that is valid in
        /// one is valid in the others.
        /// </summary>
        public static ReadOnlyCollection<string> Shorthands =
                Array.AsReadOnly(
                    new string[] {
                        "AI",
                        "NA",
                        "ME",
                        "SE",
                        "MA",
                        "AY",
                        "RE",
                        "EL"
                    }
                );
        public static ReadOnlyCollection<string> Stages =
                Array.AsReadOnly(
                    new string[] {
                        "SPACE ELEVATOR",
                        "AIRCRAFT CARRIER",
                        "ANCIENT RUINS",
                        "SHINTO SHRINE",
                        "SECRET SANCTUARY",
                        "MILITARY TRAIN",
                        "TROPICAL BEACH",
                        "MIDNIGHT CITY"
                    }
                );
        public static ReadOnlyCollection<string> FullNames =
                Array.AsReadOnly(
                    new string[] {
                        "神凪アイ",
                        "黒羽ナガレ",
                        "宝鏡メイ",
                        "斑鳩セツナ",
                        "六堂マリア",
                        "月影アヤカ",
                        "春風レン",
                        "美澤エレナ"
                    }
                );
        /// <summary>
        /// Picks how to open the replay from valMatch.Version.Value; any value other than 1 or 2
        /// throws ArgumentException and starts nothing.
        /// </summary>
        public static void OpenReplay(this ValMatch valMatch) {
            switch (valMatch.Version.Value) {
                case 1:
                    // The player executable is expected in the parent of the configured
                    // ReplayPath, e.g. a ReplayPath of C:\game\replays launches
                    // C:\game\valforce203.exe.
                    Process.Start(
                        Path.Combine(
                            Directory.GetParent(Properties.Settings.Default.ReplayPath).FullName,
                            "valforce203.exe"
                        ),
                        "\"" + valMatch.FilePath + "\""
                    );
                    break;
                case 2:
                    // Passing only the file lets Process.Start open it with the program associated
                    // with its type.
                    Process.Start(valMatch.FilePath);
                    break;
                default:
                    throw new ArgumentException();
            }
        }
    }
}
