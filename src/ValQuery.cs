/*
 * Captures one set of match filters as immutable values, with each bit mask wrapped in its flag
 * type. Save checks the filters and, only when they are valid, writes them to the persisted query
 * settings and shows a confirmation box. The heading and condition methods build Japanese summary
 * text for the results. When a filter is off, that text falls back to wording for all players or
 * all periods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using HideBehind.Extensions;
using ValstatWpfDotNet45Rp.Properties;

namespace ValstatWpfDotNet45Rp {
    public class ValQuery {
        public ValVersion Version { get; }
        public ValMode Mode { get; }
        public bool IsStartDateEnabled { get; }
        public DateTime StartDate { get; }
        public bool IsEndDateEnabled { get; }
        public DateTime EndDate { get; }
        public IEnumerable<string> SomeNames { get; }
        public bool IsOtherNamesEnabled { get; }
        public IEnumerable<string> OthersNames { get; }
        public ValCharacter SomeValkyries { get; }
        public ValCharacter OtherValkyries { get; }
        public ValStage Stage { get; }
        public ValResult Result { get; }
        public bool IsAggregationEnabled { get; }
        public int SampleSize { get; }
        public bool IsReplayHelperEnabled { get; }

        /// <summary>
        /// The name sequences are stored as given, not copied, so a deferred sequence is enumerated
        /// again each time it is used.
        /// </summary>
        public ValQuery(int version, int mode, bool isStartDateEnabled, DateTime startDate, bool isEndDateEnabled,
            DateTime endDate, IEnumerable<string> someNames, bool isOtherNamesEnabled, IEnumerable<string> othersNames,
            int someValkyries, int otherValkyries, int stage, int result, bool isAggregationEnabled, int sampleSize, bool isReplayHelperEnabled) {
            Version = new ValVersion(version);
            Mode = new ValMode(mode);
            IsStartDateEnabled = isStartDateEnabled;
            StartDate = startDate;
            IsEndDateEnabled = isEndDateEnabled;
            EndDate = endDate;
            SomeNames = someNames;
            IsOtherNamesEnabled = isOtherNamesEnabled;
            OthersNames = othersNames;
            SomeValkyries= new ValCharacter(someValkyries);
            OtherValkyries = new ValCharacter(otherValkyries);
            Stage = new ValStage(stage);
            Result = new ValResult(result);
            IsAggregationEnabled = isAggregationEnabled;
            SampleSize = sampleSize;
            IsReplayHelperEnabled = isReplayHelperEnabled;
        }

        /// <summary>
        /// Every mask must be nonzero and the player side must have at least one name; the optional
        /// parts count only when enabled. When both dates are on, the start must be strictly before
        /// the end, so equal dates fail because Compare returns 0. The opponent list may be empty
        /// while its toggle is off, and SampleSize may be 0 while aggregation is off.
        /// </summary>
        private bool IsValid
            => 
             Version.Value > 0
             &&
             Mode.Value > 0
             &&
             (!(IsStartDateEnabled && IsEndDateEnabled) || DateTime.Compare(StartDate, EndDate) < 0)
             &&
             SomeNames.Count() > 0
             &&
             SomeValkyries.Value > 0
             &&
             (!IsOtherNamesEnabled || OthersNames.Count() > 0)
             &&
             OtherValkyries.Value > 0
             &&
             Stage.Value > 0
             &&
             Result.Value > 0
             &&
             (!IsAggregationEnabled || SampleSize > 0);

        public void Save() {
            // An invalid query returns without any message, so nothing tells the user that it was
            // not saved.
            if (!IsValid) return;

            // ToStringCollection converts the name sequences for the settings store. The dates are
            // written even when their toggles are off, so the last chosen dates persist.
            Properties.Query.Default.SomeNames = SomeNames.ToStringCollection();
            Properties.Query.Default.IsAggregationEnabled = IsAggregationEnabled;
            Properties.Query.Default.IsEndDateEnabled = IsEndDateEnabled;
            Properties.Query.Default.IsOthersNameEnabled = IsOtherNamesEnabled;
            Properties.Query.Default.IsReplayHelperEnabled = IsReplayHelperEnabled;
            Properties.Query.Default.IsStartDateEnabled = IsStartDateEnabled;
            Properties.Query.Default.OtherNames = OthersNames.ToStringCollection();
            if (Mode.Value > 0) Properties.Query.Default.Mode = Mode.Value;
            if (OtherValkyries.Value > 0) Properties.Query.Default.OtherValkyrie = OtherValkyries.Value;
            if (Result.Value > 0) Properties.Query.Default.Result = Result.Value;
            if (SampleSize > 0) Properties.Query.Default.SampleSize = SampleSize;
            if (SomeValkyries.Value > 0) Properties.Query.Default.SomeValkyrie = SomeValkyries.Value;
            if (Stage.Value > 0) Properties.Query.Default.Stage = Stage.Value;

            Properties.Query.Default.StartDate = StartDate;
            Properties.Query.Default.EndDate = EndDate;

            // Nothing is persisted until this Save call, and the confirmation box appears only
            // after it.
            Properties.Query.Default.Save();

            var msg = "集計条件を保存しました.";
            var caption = "Valstat";
            MessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// With names 'A' and 'B' and a character description 'X', this yields '[結果] A 他 (X)'.
        /// </summary>
        public string GetResultHeading()
            => @"[結果] " + AbbreviateNames(SomeNames) + @" (" + SomeValkyries.Description + @")";

        /// <summary>
        /// The text opens with ' ms.' and a line break, then lays the conditions out over two
        /// lines.
        /// </summary>
        public string GetConditionDescription()
            => @" ms."
                + "\n"
                + @"[条件] 対戦相手: " + GetOpponentDescription() + @" (" + OtherValkyries.Description + @")"
                + @"; 集計期間: " + GetDurationDescription() + @";"
                + "\n"
                + @"           ステージ: " + Stage.Description
                + @"; モード: " + Mode.Description
                + @"; バージョン: " + Version.Description
                + @"; 試合結果: " + Result.Description + @".";
    
        private string GetOpponentDescription() => IsOtherNamesEnabled ? AbbreviateNames(OthersNames) : @"すべてのプレイヤー";

        private string GetDurationDescription()
            => IsStartDateEnabled
                  ? GetDurationFromStartDescription()
                  : GetDurationToEndDescription()
              ;

        /// <summary>
        /// Two or more names give the first name plus 他, one name gives that name alone, and no
        /// names give null, which concatenation treats as empty.
        /// </summary>
        private string AbbreviateNames(IEnumerable<string> names) => names.Count() > 1 ? names.FirstOrDefault() + @" 他" : names.FirstOrDefault();

        /// <summary>
        /// Lists both name sequences in full, including the opponents while their toggle is off.
        /// </summary>
        public string GetNames() => @"集計対象: " + String.Join(@", ", SomeNames) + @"; " + "\n" + @"対戦相手: " + String.Join(@", ", OthersNames) + @".";

        /// <summary>
        /// Reached only when the start date is off; the short dates follow the current culture.
        /// </summary>
        private string GetDurationToEndDescription() => IsEndDateEnabled
                  ? EndDate.ToShortDateString() + @" までの期間"
                  : @"すべての期間";

        /// <summary>
        /// Four combinations of the two date toggles produce open-ended or bounded period text;
        /// GetDurationToEndDescription covers the start-disabled cases.
        /// </summary>
        private string GetDurationFromStartDescription()
            => IsEndDateEnabled
                  ? StartDate.ToShortDateString() + @" 以降 " + EndDate.ToShortDateString() + @" までの期間"
                  : StartDate.ToShortDateString() + @" 以降の期間";
    }
}
