/*
 * Runs ValReport.Update on matches built in memory, so no files are involved. Match fixes P1 on
 * character 1, P2 on character 2 and stage 1, and dates each match 2016-05-<day>. Query targets
 * Alice with someValkyries 1, which is the character named in the messages, and lets a test change
 * aggregation, the replay helper and the sample size.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace ValstatWpfDotNet45Rp.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The file path is only a label here; nothing reads it.
        /// </summary>
        static ValMatch Match(int day, string p1, string p2, string winner)
            => new ValMatch(1, new DateTime(2016, 5, day), 1, p1, p2, 1, 2, 1, winner, "x" + day + ".rep");

        static ValQuery Query(bool isAggregationEnabled = true, bool isReplayHelperEnabled = true, int sampleSize = 10)
            => new ValQuery(3, 7, false, DateTime.MinValue, false, DateTime.MaxValue, new[] { "Alice" }, false, new string[0],
                1, 255, 255, 7, isAggregationEnabled, sampleSize, isReplayHelperEnabled);

        [Fact]
        public async Task MessageCountsResultsFromTheTargetsSide()
        {
            var report = new ValReport();
            // Alice wins 1 as P1 and 2 as P2, loses 3, and draws 4 (empty winner): 4 games, 2
            // wins, 1 loss, 1 draw, 2/4 = 50.0%, counted from her side.
            var matches = new[] { Match(1, "Alice", "Bob", "Alice"), Match(2, "Bob", "Alice", "Alice"), Match(3, "Alice", "Bob", "Bob"), Match(4, "Alice", "Bob", "") };

            await report.Update(Query(), matches);

            // The message contains a processing time in ms that varies, so only its fixed parts
            // are compared.
            Assert.StartsWith("[結果] Alice (神凪アイ): 4戦 2勝 1敗 1分 勝率 50.0%; 処理時間 ", report.Message);
            Assert.Contains(" ms.\n[条件] 対戦相手: すべてのプレイヤー", report.Message);
        }

        [Fact]
        public async Task SubtotalsPerSampleAndMatchList()
        {
            var report = new ValReport();
            // Matches 5, 10, 15, 20 and 25 are losses. Each block of 10 has 8 wins (80%), and the
            // last 5 have 4 wins (80%).
            var matches = Enumerable.Range(1, 25).Select(a => Match(a, "Alice", "Bob", a % 5 == 0 ? "Bob" : "Alice")).ToList();

            await report.Update(Query(), matches);

            Assert.Equal(new[] { 10, 10, 5 }, report.StatisticsList.Select(a => a.Matches));
            Assert.Equal(new[] { 80.0, 80.0, 80.0 }, report.StatisticsList.Select(a => a.WinningPercentage));
            // The third subtotal spans matches 21 to 25, indices 20 to 24.
            Assert.Equal((matches[20].Date, matches[24].Date), (report.StatisticsList[2].From, report.StatisticsList[2].To));
            Assert.Equal(matches, report.ResultingCollection);
        }

        [Fact]
        public async Task StopBeforeAnyUpdateLeavesTheNextUpdateWhole()
        {
            var report = new ValReport();
            // A stop issued before any update must not cancel the next one.
            report.StopUpdate();

            await report.Update(Query(), new[] { Match(1, "Alice", "Bob", "Alice") });

            Assert.Single(report.StatisticsList);
        }

        [Fact]
        public void SampleSizeBelowOneFinishesWithoutSubtotals()
        {
            var report = new ValReport();

            var update = report.Update(Query(sampleSize: 0), new[] { Match(1, "Alice", "Bob", "Alice") });
            // Waits at most 5 s so that a hang fails the test instead of blocking it. StopUpdate
            // then ends any loop still running before the asserts.
            var isFinished = update.Wait(5000);
            report.StopUpdate();

            Assert.True(isFinished);
            Assert.Empty(report.StatisticsList);
            Assert.StartsWith("[結果] Alice (神凪アイ): 1戦 1勝", report.Message);
        }
    }
}
