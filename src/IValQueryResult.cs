/*
 * Bindable result of a query: Update takes the query and a match collection and returns a Task,
 * and the collections and Message expose what it produced.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace ValstatWpfDotNet45Rp
{
    public interface IValQueryResult : INotifyPropertyChanged
    {
        ObservableCollection<ValMatch> ResultingCollection { get; }
        ObservableCollection<ValStatistics> StatisticsList { get; }
        string Message { get; }
        string SelectedPlayers { get; }
        Task Update(ValQuery q, IEnumerable<ValMatch> collection);
        void StopUpdate();
    }
}
