/*
 * Builds the view model that the WPF window binds to. It creates the report, the replay database
 * and the hub that drives them, then exposes their state as reactive properties and collections.
 * Hub values such as paths and layout sizes stay in two-way sync, while readiness flags, messages,
 * progress and result lists flow one way from the hub, report and database. Filter inputs start
 * from the saved query settings. BuildQuery reads them back as flag masks and name lists, which go
 * to the hub when aggregation starts or to the settings store when the query is saved. The update,
 * refresh, restore and aggregate commands each start work when their readiness flag is true and
 * stop it otherwise.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Windows;
using HideBehind;
using HideBehind.Extensions;
using HideBehind.Wpf;
using Microsoft.WindowsAPICodePack.Dialogs;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

// http://reactiveproperty.codeplex.com/wikipage?title=MVVMパターン

namespace ValstatWpfDotNet45Rp {
    /// <summary>
    /// Every bindable member is a get-only reactive wrapper, so the view changes values through
    /// their Value rather than by replacing the properties.
    /// </summary>
    public class MainViewModel : BindableBase {

        #region フィールド

        /// <summary>
        /// Each entry wraps one bit flag, 2^0 through 2^7 (1, 2, 4, ..., 128), one per Env character,
        /// so a set of selections can be combined into one integer mask by summing.
        /// </summary>
        private ReadOnlyCollection<ValCharacter> _someValkyrieList
 = new ReadOnlyCollection<ValCharacter>(
            Enumerable.Range(0, Env.FullNames.Count)
                 .Select(a => Convert.ToInt32(Math.Pow(2, a)))
                 .Select(a => new ValCharacter(a))
                 .ToList());

        /// <summary>
        /// One stage flag per Env stage, 1 through 128; all selected sum to 255.
        /// </summary>
        private ReadOnlyCollection<ValStage> _stageList
 = new ReadOnlyCollection<ValStage>(
            Enumerable.Range(0, Env.Stages.Count)
                 .Select(a => Convert.ToInt32(Math.Pow(2, a)))
                 .Select(a => new ValStage(a))
                 .ToList());

        /// <summary>
        /// One mode flag per Env mode, 1 through 4.
        /// </summary>
        private ReadOnlyCollection<ValMode> _modeList
 = new ReadOnlyCollection<ValMode>(
            Enumerable.Range(0, Env.Modes.Count)
                 .Select(a => Convert.ToInt32(Math.Pow(2, a)))
                 .Select(a => new ValMode(a))
                 .ToList());

        /// <summary>
        /// Built the same way as _someValkyrieList but from separate item instances, so the
        /// opponent character selection keeps its own objects apart from the player-side list.
        /// </summary>
        private ReadOnlyCollection<ValCharacter> _otherValkyrieList
 = new ReadOnlyCollection<ValCharacter>(
            Enumerable.Range(0, Env.FullNames.Count)
                 .Select(a => Convert.ToInt32(Math.Pow(2, a)))
                 .Select(a => new ValCharacter(a))
                 .ToList());

        /// <summary>
        /// One version flag per Env version, 1 and 2.
        /// </summary>
        private ReadOnlyCollection<ValVersion> _versionList
 = new ReadOnlyCollection<ValVersion>(
            Enumerable.Range(0, Env.Versions.Count)
                 .Select(a => Convert.ToInt32(Math.Pow(2, a)))
                 .Select(a => new ValVersion(a))
                 .ToList());

        /// <summary>
        /// One result flag per Env result: win 1, loss 2, draw 4.
        /// </summary>
        private ReadOnlyCollection<ValResult> _resultList
 = new ReadOnlyCollection<ValResult>(
            Enumerable.Range(0, Env.Results.Count)
                 .Select(a => Convert.ToInt32(Math.Pow(2, a)))
                 .Select(a => new ValResult(a))
                 .ToList());

        #endregion


        /// <summary>
        /// The selection collections built in the constructor hold these same item instances, so a
        /// preselected item is the very object shown in the list.
        /// </summary>
        public ReadOnlyCollection<ValCharacter> SomeValkyrieList {
            get { return _someValkyrieList; }
        }

        public ReadOnlyCollection<ValStage> StageList {
            get { return _stageList; }
        }

        public ReadOnlyCollection<ValMode> ModeList {
            get { return _modeList; }
        }

        public ReadOnlyCollection<ValCharacter> OtherValkyrieList {
            get { return _otherValkyrieList; }
        }

        public ReadOnlyCollection<ValVersion> VersionList {
            get { return _versionList; }
        }

        public ReadOnlyCollection<ValResult> ResultList {
            get { return _resultList; }
        }

        /// <summary>
        /// Report, Database and Hub are created once in the constructor and never replaced, so
        /// every subscription made there stays tied to these instances for the view model's life.
        /// </summary>
        IValQueryResult Report { get; }

        IDatabaseManager Database { get; }

        ValHub Hub { get; }

        public MainViewModel() {
            // Report and Database must exist before Hub, which receives both; every binding below
            // reads from one of these three objects.
            Report = new ValReport();
            Database = new ValDatabase(new ValforceReplayParser());
            Hub = new ValHub(Database, Report);

            // ToReactivePropertyAsSynchronized keeps a two-way link: edits from the view write
            // back to the hub property and hub-side changes flow here, so when
            // ShowFolderPickerAction sets ReplayDirPath, Hub.ReplayPath changes too.
            ReplayDirPath = Hub.ToReactivePropertyAsSynchronized(a => a.ReplayPath);
            TargetDirName = Hub.ToReactivePropertyAsSynchronized(a => a.TargetDirName);
            NameListBoxHeight = Hub.ToReactivePropertyAsSynchronized(a => a.NameListBoxHeight);
            DataGridHeightAdjustment = Hub.ToReactivePropertyAsSynchronized(a => a.DataGridHeightAdjustment);
            IsModeSelectorEnabled = Hub.ToReactivePropertyAsSynchronized(a => a.IsModeSelectorEnabled);
            // These flags are one-way copies of hub state, so writing to them does not reach the
            // hub; the command actions read them to choose between starting and stopping work.
            IsStandby = Hub.ObserveProperty(a => a.IsStandby).ToReactiveProperty();
            IsReadyForUpdate = Hub.ObserveProperty(a => a.IsReadyForUpdate).ToReactiveProperty();
            IsReadyForAggregation = Hub.ObserveProperty(a => a.IsReadyForAggregation).ToReactiveProperty();
            IsReadyForRestoration = Hub.ObserveProperty(a => a.IsReadyForRestoration).ToReactiveProperty();

            ResultMessage = Report.ObserveProperty(a => a.Message).ToReadOnlyReactiveProperty();
            SelectedPlayers = Report.ObserveProperty(a => a.SelectedPlayers).ToReadOnlyReactiveProperty();
            // The read-only reactive collections mirror the report and database collections as
            // they change, so the lists update whenever those sources refill.
            ResultingMatchList = Report.ResultingCollection.ToReadOnlyReactiveCollection();
            StatisticsList = Report.StatisticsList.ToReadOnlyReactiveCollection();
            PlayerList = Database.Players.ToReadOnlyReactiveCollection();
            DatabaseStatusMessage = Database.ObserveProperty(a => a.StatusMessage).ToReadOnlyReactiveProperty();
            ProgressRate = Database.ObserveProperty(a => a.ProgressRate).ToReadOnlyReactiveProperty();
            var assemblyName = Assembly.GetExecutingAssembly().GetName();
            // Observable.Return yields a single value, so this text stays fixed at the assembly
            // name, a space, then its version.
            AppInfo = Observable.Return(assemblyName.Name + " " + assemblyName.Version).ToReadOnlyReactiveProperty();

            // Filters start from the persisted query settings; ValQuery.Save writes them back, so
            // a saved query reappears at the next start.
            var query = Properties.Query.Default;
            IsStartDateEnabled = new ReactiveProperty<bool>(query.IsStartDateEnabled);
            StartDate = new ReactiveProperty<DateTime>(query.StartDate);
            IsEndDateEnabled = new ReactiveProperty<bool>(query.IsEndDateEnabled);
            EndDate = new ReactiveProperty<DateTime>(query.EndDate);
            IsOtherPlayerEnabled = new ReactiveProperty<bool>(query.IsOthersNameEnabled);
            IsAggregationEnabled = new ReactiveProperty<bool>(query.IsAggregationEnabled);
            SampleSize = new ReactiveProperty<int>(query.SampleSize);
            IsReplayHelperEnabled = new ReactiveProperty<bool>(query.IsReplayHelperEnabled);
            // Versions are not saved with the query, so every version starts selected (~0).
            SelectedVersions = ToSelection(VersionList, ~0);
            // ToSelection expands each stored mask back into list items, the inverse of the
            // summing in BuildQuery.
            SelectedModes = ToSelection(ModeList, query.Mode);
            SelectedStages = ToSelection(StageList, query.Stage);
            SomeValkyries = ToSelection(SomeValkyrieList, query.SomeValkyrie);
            OtherValkyries = ToSelection(OtherValkyrieList, query.OtherValkyrie);
            SelectedResults = ToSelection(ResultList, query.Result);
            // Player selections start empty, even though ValQuery.Save stores the chosen names.
            SomePlayers = new ReactiveCollection<ValPlayer>();
            OtherPlayers = new ReactiveCollection<ValPlayer>();

            // Each command is created without a can-execute source, so it is always enabled; the
            // actions decide what to do from the readiness flags.
            ShowFolderPicker = ToCommand(ShowFolderPickerAction);
            Aggregate = ToCommand(AggregateAction);
            Update = ToCommand(UpdateAction);
            Refresh = ToCommand(RefreshAction);
            Restore = ToCommand(RestoreAction);
            SaveQuery = ToCommand(SaveQueryAction);
            SaveSettings = ToCommand(SaveSettingsAction);
            // These two commands expect the clicked ValMatch as the command parameter and call
            // into that match.
            OpenReplay = ToCommand(a => (a as ValMatch).OpenReplay());
            ShowInExplorer = ToCommand(a => (a as ValMatch).ShowInExplorer());
        }

        /// <summary>
        /// Subscribing the action makes each Execute call pass the command parameter straight to
        /// it.
        /// </summary>
        static ReactiveCommand ToCommand(Action<object> action) {
            var command = new ReactiveCommand();
            command.Subscribe(action);
            return command;
        }

        /// <summary>
        /// The list items whose flag is in the mask, as the selection a list box starts with.
        /// </summary>
        static ReactiveCollection<T> ToSelection<T>(ReadOnlyCollection<T> list, int mask) where T : Base {
            var selection = new ReactiveCollection<T>();
            // Each item's flag is tested with a bitwise AND. With items valued 1, 2 and 4 and a
            // mask of 5, items 1 and 4 are selected; a mask of 0 selects nothing and ~0 selects
            // all.
            foreach (var item in list.Where(a => (a.Value & mask) != 0)) selection.Add(item);
            return selection;
        }

        #region プロパティ

        public ReadOnlyReactiveProperty<double> ProgressRate { get; }

        public ReadOnlyReactiveProperty<string> AppInfo { get; }

        public ReactiveProperty<string> ReplayDirPath { get; }

        public ReactiveProperty<string> TargetDirName { get; }

        /// <summary>
        /// The selection collections are read only when BuildQuery runs, so a change takes effect
        /// at the next aggregation or save.
        /// </summary>
        public ReactiveCollection<ValVersion> SelectedVersions { get; }

        public ReactiveCollection<ValMode> SelectedModes { get; }

        public ReactiveProperty<bool> IsStartDateEnabled { get; }

        public ReactiveProperty<DateTime> StartDate { get; }

        public ReactiveProperty<bool> IsEndDateEnabled { get; }

        public ReactiveProperty<DateTime> EndDate { get; }

        public ReactiveCollection<ValPlayer> SomePlayers { get; }

        public ReactiveProperty<bool> IsOtherPlayerEnabled { get; }

        public ReactiveCollection<ValPlayer> OtherPlayers { get; }

        public ReactiveCollection<ValCharacter> SomeValkyries { get; }

        public ReactiveCollection<ValCharacter> OtherValkyries { get; }

        public ReactiveCollection<ValStage> SelectedStages { get; }

        public ReactiveCollection<ValResult> SelectedResults { get; }

        public ReactiveProperty<bool> IsAggregationEnabled { get; }

        public ReactiveProperty<int> SampleSize { get; }

        public ReactiveProperty<bool> IsReplayHelperEnabled { get; }

        public ReactiveProperty<bool> IsStandby { get; }

        public ReadOnlyReactiveCollection<ValMatch> ResultingMatchList { get; }

        public ReadOnlyReactiveCollection<ValPlayer> PlayerList { get; }

        public ReactiveCommand ShowFolderPicker { get; }

        public ReactiveCommand Aggregate { get; }

        public ReactiveCommand Update { get; }

        public ReactiveCommand OpenReplay { get; }

        public ReactiveCommand SaveQuery { get; }

        public ReactiveCommand SaveSettings { get; }

        /// <summary>
        /// Within one list each item carries a distinct power-of-two flag, so summing the selection
        /// equals a bitwise OR: selecting flags 1 and 4 gives mask 5. An empty selection gives 0,
        /// which ValQuery's validity check rejects. Player names are passed as deferred Select
        /// projections, so ValQuery sees SomePlayers and OtherPlayers as they are whenever it
        /// enumerates them.
        /// </summary>
        private ValQuery BuildQuery()
            => new ValQuery(
                    SelectedVersions.Select(a => a.Value).Sum(),
                    SelectedModes.Select(a => a.Value).Sum(),
                    IsStartDateEnabled.Value,
                    StartDate.Value,
                    IsEndDateEnabled.Value,
                    EndDate.Value,
                    SomePlayers.Select(p => p.Name),
                    IsOtherPlayerEnabled.Value,
                    OtherPlayers.Select(p => p.Name),
                    SomeValkyries.Select(a => a.Value).Sum(),
                    OtherValkyries.Select(a => a.Value).Sum(),
                    SelectedStages.Select(a => a.Value).Sum(),
                    SelectedResults.Select(a => a.Value).Sum(),
                    IsAggregationEnabled.Value,
                    SampleSize.Value,
                    IsReplayHelperEnabled.Value);

        /// <summary>
        /// Save checks the query first and returns when it is invalid, so this command can leave
        /// the stored settings unchanged without any message.
        /// </summary>
        private void SaveQueryAction(object a) => BuildQuery().Save();

        private void SaveSettingsAction(object a) => Hub.SaveSettings();

        private void ShowFolderPickerAction(object a) {
            var openFileDialog = new CommonOpenFileDialog {
                DefaultDirectory = ReplayDirPath.Value
                                     ,
                EnsureFileExists = true
                                     ,
                EnsurePathExists = true
                                     ,
                EnsureReadOnly = true
                                     ,
                EnsureValidNames = true
                                     ,
                IsFolderPicker = true
                                     ,
                Multiselect = false
            };

            var result = openFileDialog.ShowDialog();
            // Cancelling leaves the path as it was; on Ok the chosen folder goes to ReplayDirPath
            // and, through the two-way link, to the hub.
            if (result == CommonFileDialogResult.Ok) {
                ReplayDirPath.Value = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// When the hub reports it is ready, this starts aggregation with a query built from the
        /// current filters; otherwise the same command calls the hub's StopUpdate, so one button
        /// both starts and stops.
        /// </summary>
        private void AggregateAction(object a) {
            if (IsReadyForAggregation.Value) {
                Hub.StartAggregation(BuildQuery());
            } else {
                Hub.StopUpdate();
            }
        }


        /// <summary>
        /// Restoration toggles the same way and stops data processing when the hub is not ready to
        /// restore.
        /// </summary>
        private void RestoreAction(object a) {
            if (IsReadyForRestoration.Value) {
                Hub.StartRestoration();
            } else {
                Hub.StopDataProcessing();
            }
        }

        /// <summary>
        /// Update and Refresh both check IsReadyForUpdate and share the same stop call; they differ
        /// only in which hub start method they call.
        /// </summary>
        private void UpdateAction(object a) {
            if (IsReadyForUpdate.Value) {
                Hub.StartUpdate();
            } else {
                Hub.StopDataProcessing();
            }
        }

        private void RefreshAction(object a) {
            if (IsReadyForUpdate.Value) {
                Hub.StartRefresh();
            } else {
                Hub.StopDataProcessing();
            }
        }

        public ReactiveProperty<bool> IsReadyForUpdate { get; }

        public ReactiveProperty<bool> IsReadyForAggregation { get; }

        public ReactiveProperty<double> DataGridHeightAdjustment { get; }

        public ReadOnlyReactiveProperty<string> ResultMessage { get; }

        public ReactiveCommand Refresh { get; }

        public ReadOnlyReactiveProperty<string> DatabaseStatusMessage { get; }

        public ReadOnlyReactiveCollection<ValStatistics> StatisticsList { get; }

        public ReactiveCommand ShowInExplorer { get; }

        public ReactiveProperty<double> NameListBoxHeight { get; }

        public ReactiveCommand Restore { get; }

        public ReactiveProperty<bool> IsReadyForRestoration { get; }

        public ReactiveProperty<bool> IsModeSelectorEnabled { get; }

        public ReadOnlyReactiveProperty<string> SelectedPlayers { get; }
        #endregion プロパティ
    }
}
