using System;
using System.Collections.Generic;
using System.Linq;

namespace ValstatWpfDotNet45Rp
{
    /// <summary>
    /// Wins, losses and draws of the target players over a run of matches.
    /// </summary>
    public class ValStatistics
    {
        public DateTime From { get; }
        public DateTime To { get; }
        public int Matches { get; }
        public int Wins { get; }
        public int Losses { get; }
        public int Draws { get; }
        public double WinningPercentage { get; }

        public ValStatistics(IEnumerable<ValMatch> matches, IEnumerable<string> someNames)
        {
            // ValReport hands in lazy Take/Skip chains: walk them once.
            var list = matches.ToList();
            var results = list.Select(a => ResultOf(a, someNames)).ToList();
            From = list.Select(a => a.Date).FirstOrDefault();
            To = list.Select(a => a.Date).LastOrDefault();
            Matches = results.Count;
            Wins = results.Count(a => a == 1);
            Losses = results.Count(a => a == 2);
            Draws = results.Count(a => a == 4);
            WinningPercentage = Matches > 0 ? 100.0 * Wins / Matches : 0;
        }

        /// <summary>
        /// The result flag seen from the target's side (Env.Results order): win 1 when the winner
        /// is one of the target names, draw 4 when the winner is neither P1 nor P2, else loss 2.
        /// </summary>
        public static int ResultOf(ValMatch match, IEnumerable<string> someNames)
            => someNames.Contains(match.Winner) ? 1
             : match.Winner != match.P1Name && match.Winner != match.P2Name ? 4
             : 2;

        public string ToMessage()
            => @": " + Matches + @"戦 " + Wins + @"勝 " + Losses + @"敗 " + Draws + @"分 勝率 "
                + WinningPercentage.ToString("F1") + @"%; 処理時間 ";
    }
}
