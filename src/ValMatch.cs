/*
 * Represents one recorded match as immutable values and converts it to and from an XML element
 * whose attribute names come from the settings. The numeric codes are wrapped in flag types: their
 * Log form is written out and read back through their string constructors. The file path is stored
 * relative to the registered target directory and rebuilt on load. The match can also open
 * Explorer with its replay file selected.
 */
using System;
using System.Xml.Linq;
using ValstatWpfDotNet45Rp.Properties;

namespace ValstatWpfDotNet45Rp {
    public class ValMatch {
        public ValVersion Version { get; }
        public ValMode Mode { get; }
        public DateTime Date { get; }
        public string P1Name { get; }
        public string P2Name { get; }
        public ValCharacter P1Character { get; }
        public ValCharacter P2Character { get; }
        public ValStage Stage { get; }
        public string Winner { get; }
        public string FilePath { get; }

        /// <summary>
        /// Replace strips every occurrence of the directory string, so 'dir\a.rep' with directory
        /// 'dir\' is stored as 'a.rep'. The XML constructor prepends the same directory to undo
        /// this, so both calls must get the same path.
        /// </summary>
        public XElement ToXElement(string pathToRegisteredTargetDir) {
            var attrs = new[] {
                new XAttribute( Settings.Default.VersionAtName , Version.Log ),
                new XAttribute( Settings.Default.DateAtName    , Date ),
                new XAttribute( Settings.Default.ModeAtName    , Mode.Log ),
                new XAttribute( Settings.Default.P1NameAtName  , P1Name ),
                new XAttribute( Settings.Default.P2NameAtName  , P2Name ),
                new XAttribute( Settings.Default.P1CharacterAtName  , P1Character.Log ),
                new XAttribute( Settings.Default.P2CharacterAtName  , P2Character.Log ),
                new XAttribute( Settings.Default.StageAtName   , Stage.Log ),
                new XAttribute( Settings.Default.WinnerAtName  , Winner ),
                new XAttribute( Settings.Default.FileAtName    , FilePath.Replace(pathToRegisteredTargetDir,string.Empty) )
            };
            return new XElement(Settings.Default.MatchElementName, attrs);
        }

        public ValMatch(int version , DateTime date , int mode , string p1Name , string p2Name , int p1Character , int p2Character , int stage , string winner , string filePath) {
            Version = new ValVersion(version);
            Date = date;
            Mode = new ValMode(mode);
            P1Name = p1Name;
            P2Name = p2Name;
            P1Character = new ValCharacter(p1Character);
            P2Character = new ValCharacter(p2Character);
            Stage = new ValStage(stage);
            Winner = winner;
            FilePath = filePath;
        }

        /// <summary>
        /// Every attribute must be present: XElement.Attribute returns null for a missing name, and
        /// reading its Value then throws. The date is parsed back from the XML text that XAttribute
        /// writes for a DateTime.
        /// </summary>
        public ValMatch(XElement item, string pathToRegisteredTargetDir) {
            Version = new ValVersion(item.Attribute(Settings.Default.VersionAtName).Value);
            Date = DateTime.Parse(item.Attribute(Settings.Default.DateAtName).Value);
            Mode = new ValMode(item.Attribute(Settings.Default.ModeAtName).Value);
            P1Name = item.Attribute(Settings.Default.P1NameAtName).Value;
            P2Name = item.Attribute(Settings.Default.P2NameAtName).Value;
            P1Character = new ValCharacter(item.Attribute(Settings.Default.P1CharacterAtName).Value);
            P2Character = new ValCharacter(item.Attribute(Settings.Default.P2CharacterAtName).Value);
            Stage = new ValStage(item.Attribute(Settings.Default.StageAtName).Value);
            Winner = item.Attribute(Settings.Default.WinnerAtName).Value;
            FilePath = pathToRegisteredTargetDir+ item.Attribute(Settings.Default.FileAtName).Value;
        }

        /// <summary>
        /// Passes '/select,' and the full path to the configured executable; for Explorer this
        /// opens the folder with the file highlighted.
        /// </summary>
        public void ShowInExplorer()
            => System.Diagnostics.Process.Start(
                Settings.Default.ExplorerExe,
                "/select," + FilePath);
    }
}
