/*
 * Contract for the database: Load or a Start method fills it from replayPath and targetDirName,
 * after which Players and StatusMessage describe it and GetSubset filters it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ValstatWpfDotNet45Rp
{
    public interface IDatabaseManager : INotifyPropertyChanged
    {
        ObservableCollection<ValPlayer> Players { get; }
        string StatusMessage { get; }
        double ProgressRate { get; }
        string LoadTargetDirName();
        void SaveTargetDirName(string targetDirName);
        void Load(string replayPath, string targetDirName);
        void StartUpdate(string replayPath, string targetDirName);
        void StartRefresh(string replayPath, string targetDirName);
        void StartRestoration(string replayPath, string targetDirName);
        /// <summary>
        /// ValDatabase only sets a flag that is checked before each item; the interrupted pass
        /// still saves.
        /// </summary>
        void StopDataProcessing();
        IEnumerable<ValMatch> GetSubset(ValQuery q);
    }
}
