/*
 * Checks that flag values render the expected Description text and that a ValMatch survives
 * conversion to XML and back.
 */
using System;
using System.IO;
using Xunit;

namespace ValstatWpfDotNet45Rp.Tests
{
    public class FlagTests
    {
        [Fact]
        public void DescriptionNamesOneFlagListsSeveralAndSummarizesAll()
        {
            // One bit gives a single full name, bits 1 and 4 (value 5) give a comma-separated
            // list, and all bits give the summary text.
            Assert.Equal("宝鏡メイ", new ValCharacter(4).Description);
            Assert.Equal("AI, ME", new ValCharacter(5).Description);
            Assert.Equal("すべてのキャラクター", new ValCharacter(255).Description);
            Assert.Equal("SPACE ELEVATOR, ANCIENT RUINS", new ValStage(5).Description);
            Assert.Equal("勝ち, 引き分け", new ValResult(5).Description);
            Assert.Equal("すべての試合結果", new ValResult(7).Description);
        }

        [Fact]
        public void XmlRoundTripGivesBackEveryField()
        {
            // The same dir goes to ToXElement and to the constructor, and the match's file lies
            // under it.
            var dir = Path.Combine(Path.GetTempPath(), "registered") + Path.DirectorySeparatorChar;
            var file = Path.Combine(dir, "NETWORK", "V2.04", "x.rep");
            // Version 2, mode 4, characters 8 and 128, and stage 64 are distinct single bits, so a
            // swapped field would show up in the tuple below.
            var match = new ValMatch(2, new DateTime(2016, 5, 1, 21, 30, 0), 4, "Alice", "Bob", 8, 128, 64, "Bob", file);

            var back = new ValMatch(match.ToXElement(dir), dir);

            Assert.Equal((2, 4, 8, 128, 64), (back.Version.Value, back.Mode.Value, back.P1Character.Value, back.P2Character.Value, back.Stage.Value));
            Assert.Equal((match.Date, "Alice", "Bob", "Bob", file), (back.Date, back.P1Name, back.P2Name, back.Winner, back.FilePath));
        }
    }
}
