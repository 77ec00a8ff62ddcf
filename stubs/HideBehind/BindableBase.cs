// Stand-in for the maker's own helper library HideBehind, which no registry serves;
// written from its callers (ValHub, ValReport, MainViewModel).
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace HideBehind.Wpf
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;
            storage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
