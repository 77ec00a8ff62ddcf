using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ValstatWpfDotNet45Rp
{
    /// <summary>
    /// A multi-select list's selection cannot be bound in XAML: each such list keeps the view
    /// model's collection in its Tag, and these handlers keep the two in step.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow() => InitializeComponent();

        void SelectionList_Loaded(object sender, RoutedEventArgs e)
        {
            var listBox = (ListBox)sender;
            foreach (var item in ((IList)listBox.Tag).Cast<object>().ToList()) listBox.SelectedItems.Add(item);
        }

        void SelectionList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selection = (IList)((ListBox)sender).Tag;
            foreach (var item in e.RemovedItems) selection.Remove(item);
            foreach (var item in e.AddedItems) if (!selection.Contains(item)) selection.Add(item);
        }
    }
}
