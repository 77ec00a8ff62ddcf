/*
 * Holds the outcome of a query run for binding. Update runs on a task: it refills the match
 * collection if the replay helper is on, and splits the matches into fixed-size statistics samples
 * if aggregation is on. It then sets the players text and a summary message that includes the
 * elapsed milliseconds. StopUpdate cancels through the token source that the latest Update
 * created. Both collections are created once and then only cleared and refilled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using HideBehind.Wpf;

namespace ValstatWpfDotNet45Rp
{
    public class ValReport : BindableBase, IValQueryResult
    {
        public ObservableCollection<ValMatch> ResultingCollection { get; }

        public ObservableCollection<ValStatistics> StatisticsList { get; }

        public ValReport()
        {
            ResultingCollection = new ObservableCollection<ValMatch>();
            StatisticsList = new ObservableCollection<ValStatistics>();
        }

        /// <summary>
        /// Replaced on every Update, so StopUpdate cancels only the latest run; null until the
        /// first Update, when there is nothing to stop.
        /// </summary>
        CancellationTokenSource Cts { get; set; }

        public void StopUpdate()
        {
            Cts?.Cancel();
        }

        string _resultMessage;
        public string Message {
            get { return _resultMessage; }
            private set { SetProperty(ref _resultMessage, value); }
        }

        string _selectedPlayers;
        public string SelectedPlayers {
            get { return _selectedPlayers; }
            private set { SetProperty(ref _selectedPlayers, value); }
        }

        public async Task Update(ValQuery q, IEnumerable<ValMatch> collection)
        {
            // The timer starts before the task is queued, so the reported time includes any wait
            // before the task runs.
            var timer = Stopwatch.StartNew();
            Cts = new CancellationTokenSource();
            var token = Cts.Token;
            // The token stops the task only if cancelled before it starts; once it is running,
            // only the sampling loop checks it.
            await Task.Factory.StartNew(() => {
                if (q.IsReplayHelperEnabled) {
                    // Items are cleared and re-added because the collection property has no
                    // setter, so bindings keep the same instance.
                    ResultingCollection.Clear();
                    foreach (var x in collection) { ResultingCollection.Add(x); }
                }
                if (q.IsAggregationEnabled) {
                    TakeStatistics(collection, q.SampleSize, q.SomeNames, token);
                }
                var heading = q.GetResultHeading();
                // Totals cover the whole collection, not the samples, and are computed even when
                // aggregation is off or was cancelled.
                var totals = new ValStatistics(collection, q.SomeNames).ToMessage();
                var conditions = q.GetConditionDescription();
                SelectedPlayers = q.GetNames();
                // The elapsed time is formatted with three decimals, so 12.3456 ms becomes
                // "12.346".
                Message = heading + totals + timer.Elapsed.TotalMilliseconds.ToString("F3") + conditions;
            }, token, TaskCreationOptions.AttachedToParent, TaskScheduler.Current);
        }

        void TakeStatistics(IEnumerable<ValMatch> target, int sampleSize, IEnumerable<string> someNames, CancellationToken token)
        {
            // Earlier samples are cleared first, so a cancelled run leaves only the samples taken
            // so far.
            StatisticsList.Clear();
            // 25 matches with sampleSize 10 give samples of 10, 10 and 5; a sampleSize that is not
            // positive gives no sample.
            while (sampleSize > 0 && target.Any()) {
                StatisticsList.Add(new ValStatistics(target.Take(sampleSize), someNames));
                target = target.Skip(sampleSize);
                // Checked after adding, so the first sample is always taken.
                if (token.IsCancellationRequested) return;
            }
        }
    }
}
