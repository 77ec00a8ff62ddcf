/*
 * Reads a .rep replay header of eleven "#key=value" lines and turns it into a ValMatch. It maps
 * version, mode, characters and stage to exponents through their index in Env lists. It also
 * rewrites the file path into a registered-directory layout. The stream is closed in a finally
 * block even when reading fails. SearchPattern tells callers which files to pass in.
 */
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
            // Order matters: each prefix lines up with the file line at the same position, and values
            // keeps that position.
            var prefixes = new List<string> { "#game=", "#version=", "#date=", "#mode=", "#1,name=", "#2,name=", "#1,character=", "#2,character=", "#stage=", "#winner=", "#loser=" }.AsReadOnly();
            int prefixCount = prefixes.Count;
            var values = new string[prefixCount];
            StreamReader sr = null;

            try
            {
                sr = repFileInfo.OpenText();
                values[0] = sr.ReadLine();
                // Only a first line of exactly "#game=valforce" fills the other slots. Otherwise
                // values[1] onward stay null. values[0] keeps its prefix because it is only
                // compared and never used afterwards.
                if (values[0] == prefixes[0] + "valforce")
                    for (int i = 1; i < prefixCount; i++) { values[i] = sr.ReadLine() ?? throw new EndOfStreamException(); values[i] = values[i].Replace(prefixes[i], string.Empty); }
            }
            finally
            {
                sr?.Close();
            }

            string fullName = repFileInfo.FullName;
            var modeIndex = Env.Modes.IndexOf(values[3]);
            var modeExponent = modeIndex.ToExponent();
            var versionIndex = Env.Versions.IndexOf(values[1]);
            var versionExponent = versionIndex.ToExponent();
            var version = versionIndex.ToVersion();
            var mode = modeIndex.ToMode();

            // Only the mode exponents 1, 2 and 4 are accepted. Any other value, including an
            // unknown mode, throws ArgumentException before a ValMatch is built.
            switch (modeExponent)
            {
                case 1:
                case 2:
                    fullName = GetModeAndVersionAwarePath(fullName, pathToReplayDir, mode, version);
                    break;
                // For exponent 4, the path is first moved from the watch directory into its
                // registered, versioned place. The mode rewrite after it changes the path only if
                // the path still contains pathToReplayDir joined with the mode name.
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
                    DateTime.Parse(values[2]),
                    modeExponent,
                    values[4],
                    values[5],
                    Env.Shorthands.IndexOf(values[6]).ToExponent(),
                    Env.Shorthands.IndexOf(values[7]).ToExponent(),
                    Env.Stages.IndexOf(values[8]).ToExponent(),
                    values[9],
                    fullName
                );
        }
        /// <summary>
        /// Replaces the dirName folder under pathToReplayDir with
        /// RegisteredDirName/dirName/V+version. For example, with replay dir R, dirName M and
        /// version 1.0, R\M\x.rep becomes R\&lt;RegisteredDirName&gt;\M\V1.0\x.rep. A path without
        /// that prefix is returned unchanged.
        /// </summary>
        string GetModeAndVersionAwarePath(string filePath, string pathToReplayDir, string dirName, string version)
            => filePath.Replace(
                Path.Combine(pathToReplayDir, dirName)
                , Path.Combine(pathToReplayDir, Properties.Settings.Default.RegisteredDirName, dirName, "V" + version));
        public string SearchPattern { get; }
        public ValforceReplayParser() => SearchPattern = "*.rep";
    }
}
