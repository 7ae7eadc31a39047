/*
 * Stand-in for the Infragistics DataPresenter event arguments: the routed-event arguments XamDataGrid
 * raises (with the grid as source). Cancel on the "-ing" events stops what the grid was about to do.
 */
using System.Windows;

namespace Infragistics.Windows.DataPresenter.Events
{
    public class EditModeStartingEventArgs : RoutedEventArgs { }

    public class CellChangedEventArgs : RoutedEventArgs { }

    public class SortingEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }

    public class CellActivatingEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }

    public class CellActivatedEventArgs : RoutedEventArgs { }

    public class SelectedItemsChangingEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }
}
