/*
 * Selects, in a ListBox, exactly those items whose ValPlayer Name is in the target
 * StringCollection and clears the selection on every other item. It needs a generated container
 * for each item and ValPlayer content in every container.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace ValstatWpfDotNet45Rp
{
    public class ListBoxSelectStringCollectionItemsAction : TargetedTriggerAction<System.Collections.Specialized.StringCollection>
    {
        protected override void Invoke(object parameter)
        {
            var lb = AssociatedObject as ListBox;
            Enumerable.Range(0, lb.Items.Count)
            .Select(a => lb.ItemContainerGenerator.ContainerFromIndex(a) as ListBoxItem)
            .ToList()
            .ForEach(a => a.IsSelected = Target.Contains((a.Content as ValPlayer).Name));
            // Forces a layout pass straight away so the new selection state shows before this
            // action returns.
            lb.UpdateLayout();
        }
    }
}
