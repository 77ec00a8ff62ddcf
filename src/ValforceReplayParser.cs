using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using HideBehind.Extensions;

namespace ValstatWpfDotNet45Rp
{
    public class ValforceReplayParser : IReplayParser
    {
        public ValMatch ToValMatch(FileInfo repFileInfo, string pathToReplayDir)
        {
            // Order matters: each prefix lines up with the file line at the same position, and cc
            // keeps that position.
            var props = new List<string> { "#game=", "#version=", "#date=", "#mode=", "#1,name=", "#2,name=", "#1,character=", "#2,character=", "#stage=", "#winner=", "#loser=" }.AsReadOnly();
            int propsCount = props.Count();
            var cc = new string[propsCount];
            StreamReader sr = null;

            try
            {
                sr = repFileInfo.OpenText();
                cc[0] = sr.ReadLine();
                // If the first line is not the valforce header, the remaining entries stay null,
                // and later lookups of them fail.
                if (cc[0] == props[0] + "valforce")
                    for (int i = 1; i < propsCount; i++) { cc[i] = sr.ReadLine() ?? throw new EndOfStreamException(); cc[i] = cc[i].Replace(props[i], string.Empty); }
            }
            finally
            {
                sr?.Close();
            }

            string fullName = repFileInfo.FullName;
            var modeIndex = Env.Modes.IndexOf(cc[3]);
            var modeExponent = modeIndex.ToExponent();
            var versionIndex = Env.Versions.IndexOf(cc[1]);
            var versionExponent = versionIndex.ToExponent();
            var version = versionIndex.ToVersion();
            var mode = modeIndex.ToMode();

            // Only the exponents 1, 2 and 4 are accepted; any other mode, including one missing
            // from Env.Modes, throws.
            switch (modeExponent)
            {
                case 1:
                case 2:
                    fullName = GetModeAndVersionAwarePath(fullName, pathToReplayDir, mode, version);
                    break;
                // First maps a path under the watch folder, then under the mode folder; each
                // Replace changes the path only when that prefix is present.
                case 4:
                    fullName = GetModeAndVersionAwarePath(fullName, pathToReplayDir, Properties.Settings.Default.WatchDirName, version);
                    fullName = GetModeAndVersionAwarePath(fullName, pathToReplayDir, mode, version);
                    break;
                default:
                    throw new ArgumentException();
            }

            return new ValMatch
                (
                    versionExponent,
                    DateTime.Parse(cc[2]),
                    modeExponent,
                    cc[4],
                    cc[5],
                    Env.Shorthands.IndexOf(cc[6]).ToExponent(),
                    Env.Shorthands.IndexOf(cc[7]).ToExponent(),
                    Env.Stages.IndexOf(cc[8]).ToExponent(),
                    cc[9],
                    fullName
                );
        }
        /// <summary>
        /// Moves pathToReplayDir\dirName to
        /// pathToReplayDir\&lt;registered&gt;\dirName\V&lt;version&gt;; for example, with version
        /// 1.0, ...\dirName\x.rep becomes ...\&lt;registered&gt;\dirName\V1.0\x.rep.
        /// </summary>
        string GetModeAndVersionAwarePath(string FilePath, string pathToReplayDir, string dirName, string version)
            => FilePath.Replace(
                Path.Combine(pathToReplayDir, dirName)
                , Path.Combine(pathToReplayDir, Properties.Settings.Default.RegisteredDirName, dirName, "V" + version));
        public string SearchPattern { get; }
        public ValforceReplayParser() => SearchPattern = "*.rep";
    }
}
