/*
 * View model that drives replay database work and report aggregation, and saves the user's
 * settings. The replay path and layout options start from saved settings. The constructor loads
 * the target directory name and then the database. Each Start method chains three tasks: one
 * clears IsStandby and a readiness flag, one runs the work, and one sets both flags back. Bound
 * controls can use these flags to disable themselves while work runs. The Stop methods forward
 * straight to the database or the report.
 */
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using HideBehind.Wpf;

namespace ValstatWpfDotNet45Rp
{
    public class ValHub : BindableBase
    {
        bool _isReadyForAggregation = true;
        string _replayPath = Properties.Settings.Default.ReplayPath;
        string _targetDirName;
        double _nameListBoxHeight = Properties.Option.Default.NameListBoxHeight;
        double _dataGridHeightAdjustment = Properties.Option.Default.DataGridHeightAdjustment;
        bool _isStandby = true;
        bool _isReadyForUpdate = true;
        bool _isReadyForRestoration = true;
        bool _isModeSelectorEnabled = Properties.Option.Default.IsModeSelectorEnabled;
        IValQueryResult Report { get; }
        IDatabaseManager Database { get; }

        /// <summary>
        /// Setters are private, so only this class changes these values; other code reads them.
        /// </summary>
        public string TargetDirName { get => _targetDirName; private set => SetProperty(ref _targetDirName, value); }
        public bool IsReadyForAggregation { get => _isReadyForAggregation; private set => SetProperty(ref _isReadyForAggregation, value); }
        public string ReplayPath { get => _replayPath; private set => SetProperty(ref _replayPath, value); }
        public double NameListBoxHeight { get => _nameListBoxHeight; private set => SetProperty(ref _nameListBoxHeight, value); }
        public double DataGridHeightAdjustment { get => _dataGridHeightAdjustment; private set => SetProperty(ref _dataGridHeightAdjustment, value); }
        public bool IsStandby { get => _isStandby; private set => SetProperty(ref _isStandby, value); }
        public bool IsReadyForUpdate { get => _isReadyForUpdate; private set => SetProperty(ref _isReadyForUpdate, value); }
        public bool IsReadyForRestoration { get => _isReadyForRestoration; private set => SetProperty(ref _isReadyForRestoration, value); }
        public bool IsModeSelectorEnabled { get => _isModeSelectorEnabled; private set => SetProperty(ref _isModeSelectorEnabled, value); }

        /// <summary>
        /// The target directory name must be loaded first, because Database.Load receives it
        /// together with ReplayPath.
        /// </summary>
        public ValHub(IDatabaseManager database, IValQueryResult report)
        {
            Database = database;
            Report = report;
            TargetDirName = Database.LoadTargetDirName();
            Database.Load(ReplayPath, TargetDirName);
        }
        /// <summary>
        /// ContinueWith runs whether or not the previous task faulted, so the flags come back to
        /// true even if StartUpdate throws.
        /// </summary>
        public void StartUpdate()
            => Task.Run(() => { IsStandby = false; IsReadyForUpdate = false; })
            .ContinueWith(_ => Database.StartUpdate(ReplayPath, TargetDirName))
            .ContinueWith(_ => { IsReadyForUpdate = true; IsStandby = true; });
        public void StartRefresh()
            => Task.Run(() => { IsStandby = false; IsReadyForUpdate = false; })
            .ContinueWith(_ => Database.StartRefresh(ReplayPath, TargetDirName))
            .ContinueWith(_ => { IsReadyForUpdate = true; IsStandby = true; });
        public void StartRestoration()
            => Task.Run(() => { IsStandby = false; IsReadyForRestoration = false; })
            .ContinueWith(_ => Database.StartRestoration(ReplayPath, TargetDirName))
            .ContinueWith(_ => { IsReadyForRestoration = true; IsStandby = true; });
        /// <summary>
        /// Forwards to the database, which covers the update, refresh and restoration chains.
        /// </summary>
        public void StopDataProcessing()
            => Database.StopDataProcessing();
        /// <summary>
        /// GetSubset and Report.Update run together in the second continuation, so the query is
        /// filtered and reported on a thread-pool thread.
        /// </summary>
        public void StartAggregation(ValQuery q)
            => Task.Run(() => { IsStandby = false; IsReadyForAggregation = false; })
            .ContinueWith(_ => Report.Update(q, Database.GetSubset(q)))
            .ContinueWith(_ => { IsReadyForAggregation = true; IsStandby = true; });
        /// <summary>
        /// Stops work on the report, not on the database.
        /// </summary>
        public void StopUpdate()
            => Report.StopUpdate();
        /// <summary>
        /// Saves each value only if it passes its check, so bad values do not overwrite saved ones.
        /// ReplayPath is saved only if the directory exists. The heights are saved only if
        /// positive, and the mode selector flag is always saved. The target name is saved only if
        /// it is non-empty and exists under ReplayPath.
        /// </summary>
        public void SaveSettings()
        {
            if (Directory.Exists(ReplayPath))
            {
                Properties.Settings.Default.ReplayPath = ReplayPath;
                Properties.Settings.Default.Save();
            }
            if (NameListBoxHeight > 0) Properties.Option.Default.NameListBoxHeight = NameListBoxHeight;
            if (DataGridHeightAdjustment > 0) Properties.Option.Default.DataGridHeightAdjustment = DataGridHeightAdjustment;
            Properties.Option.Default.IsModeSelectorEnabled = IsModeSelectorEnabled;
            Properties.Option.Default.Save();
            // The target name is kept apart from the two settings stores and saved through the
            // database.
            if (!string.IsNullOrEmpty(TargetDirName)
                && Directory.Exists(Path.Combine(ReplayPath, TargetDirName)))
                Database.SaveTargetDirName(TargetDirName);
            var message = "設定を保存しました.";
            var caption = "Valstat";
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
    }
}
