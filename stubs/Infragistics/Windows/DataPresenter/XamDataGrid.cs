/*
 * Stand-in for the Infragistics XamDataGrid: a Control whose template (Themes/Generic.xaml) holds a
 * ScrollViewer over a panel of rows. It shows the records of DataSource, one column per public property,
 * under a header row of LabelPresenters; a record is shown only if it meets the record filters of
 * FieldLayouts[0] (made when a data source is set). It keeps ActiveDataItem on the record of the active
 * cell, sorts by a field when its label is clicked, and raises its routed events with itself as source:
 * CellActivating/CellActivated and SelectedItemsChanging when a cell becomes active, Sorting before a
 * sort, EditModeStarting and CellChanged while a cell is edited. ScrollInfo is the ScrollViewer's
 * scrolling part (null until that ScrollViewer is templated).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public class XamDataGrid : Control
    {
        static XamDataGrid()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamDataGrid), new FrameworkPropertyMetadata(typeof(XamDataGrid)));
        }

        public XamDataGrid()
        {
            FieldLayouts.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (FieldLayout layout in e.NewItems)
                        layout.RecordFilters.CollectionChanged += (fs, fe) => ShowRecords();
                }
                ShowRecords();
            };
        }

        #region Routed events
        public static readonly RoutedEvent CellChangedEvent = Register<CellChangedEventArgs>("CellChanged");
        public static readonly RoutedEvent SortingEvent = Register<SortingEventArgs>("Sorting");
        public static readonly RoutedEvent CellActivatingEvent = Register<CellActivatingEventArgs>("CellActivating");
        public static readonly RoutedEvent CellActivatedEvent = Register<CellActivatedEventArgs>("CellActivated");
        public static readonly RoutedEvent SelectedItemsChangingEvent = Register<SelectedItemsChangingEventArgs>("SelectedItemsChanging");
        public static readonly RoutedEvent EditModeStartingEvent = Register<EditModeStartingEventArgs>("EditModeStarting");

        private static RoutedEvent Register<T>(string name) where T : RoutedEventArgs
        {
            return EventManager.RegisterRoutedEvent(name, RoutingStrategy.Bubble, typeof(EventHandler<T>), typeof(XamDataGrid));
        }

        public event EventHandler<CellChangedEventArgs> CellChanged
        {
            add { AddHandler(CellChangedEvent, value); }
            remove { RemoveHandler(CellChangedEvent, value); }
        }

        public event EventHandler<SortingEventArgs> Sorting
        {
            add { AddHandler(SortingEvent, value); }
            remove { RemoveHandler(SortingEvent, value); }
        }

        public event EventHandler<CellActivatingEventArgs> CellActivating
        {
            add { AddHandler(CellActivatingEvent, value); }
            remove { RemoveHandler(CellActivatingEvent, value); }
        }

        public event EventHandler<CellActivatedEventArgs> CellActivated
        {
            add { AddHandler(CellActivatedEvent, value); }
            remove { RemoveHandler(CellActivatedEvent, value); }
        }

        public event EventHandler<SelectedItemsChangingEventArgs> SelectedItemsChanging
        {
            add { AddHandler(SelectedItemsChangingEvent, value); }
            remove { RemoveHandler(SelectedItemsChangingEvent, value); }
        }

        public event EventHandler<EditModeStartingEventArgs> EditModeStarting
        {
            add { AddHandler(EditModeStartingEvent, value); }
            remove { RemoveHandler(EditModeStartingEvent, value); }
        }
        #endregion

        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(IEnumerable), typeof(XamDataGrid),
                new PropertyMetadata(null, OnDataSourceChanged));

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        /// <summary>
        /// Nothing here reacts when ActiveDataItem is set from outside, so no cell or record
        /// becomes active; in the library, setting it makes that item's record the active one. Here
        /// it only follows the cell that ActivateCell makes active.
        /// </summary>
        public static readonly DependencyProperty ActiveDataItemProperty =
            DependencyProperty.Register("ActiveDataItem", typeof(object), typeof(XamDataGrid),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object ActiveDataItem
        {
            get { return GetValue(ActiveDataItemProperty); }
            set { SetValue(ActiveDataItemProperty, value); }
        }

        public ObservableCollection<FieldLayout> FieldLayouts { get; } = new ObservableCollection<FieldLayout>();

        /// <summary>The part of the template's ScrollViewer that scrolls the rows; null until that ScrollViewer is templated.</summary>
        public IScrollInfo ScrollInfo
        {
            get { return scrollViewer?.Template?.FindName("PART_ScrollContentPresenter", scrollViewer) as IScrollInfo; }
        }

        private Panel recordsPanel;
        private ScrollViewer scrollViewer;
        private CellValuePresenter activeCell;
        private object selectedItem;
        private string sortField;
        private bool sortDescending;

        private static void OnDataSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            XamDataGrid grid = (XamDataGrid)d;
            if (e.OldValue is INotifyCollectionChanged oldSource)
                oldSource.CollectionChanged -= grid.OnSourceCollectionChanged;
            if (e.NewValue is INotifyCollectionChanged newSource)
                newSource.CollectionChanged += grid.OnSourceCollectionChanged;

            if (e.NewValue != null && grid.FieldLayouts.Count == 0)
                grid.FieldLayouts.Add(new FieldLayout());
            else
                grid.ShowRecords();
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ShowRecords();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            recordsPanel = GetTemplateChild("PART_Records") as Panel;
            scrollViewer = GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
            ShowRecords();
        }

        /// <summary>Fills the rows panel: the header row, then one row per record that meets the filters.</summary>
        private void ShowRecords()
        {
            if (recordsPanel == null)
                return;

            recordsPanel.Children.Clear();
            activeCell = null;
            IEnumerable source = DataSource;
            if (source == null)
                return;

            PropertyDescriptorCollection fields = GetFields(source);
            IEnumerable<object> records = source.Cast<object>().Where(record => record != null);
            if (FieldLayouts.Count > 0)
                records = records.Where(FieldLayouts[0].IsMatch);
            if (sortField != null)
            {
                Func<object, object> key = record =>
                {
                    object value = TypeDescriptor.GetProperties(record)[sortField]?.GetValue(record);
                    return value == null || value is IComparable ? value : value.ToString();
                };
                records = sortDescending
                    ? records.OrderByDescending(key, Comparer<object>.Default)
                    : records.OrderBy(key, Comparer<object>.Default);
            }

            // Every record that is shown gets its row of presenters at once, and each call
            // rebuilds all rows. The library's grid virtualizes records and makes presenters only
            // for those in view.
            recordsPanel.Children.Add(CreateRow(fields, null));
            foreach (object record in records.ToList())
                recordsPanel.Children.Add(CreateRow(fields, record));
        }

        private static PropertyDescriptorCollection GetFields(IEnumerable source)
        {
            Attribute[] browsable = { BrowsableAttribute.Yes };
            foreach (object record in source)
            {
                if (record != null)
                    return TypeDescriptor.GetProperties(record, browsable);
            }

            Type listType = source.GetType().GetInterfaces().Append(source.GetType())
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return listType == null
                ? PropertyDescriptorCollection.Empty
                : TypeDescriptor.GetProperties(listType.GetGenericArguments()[0], browsable);
        }

        /// <summary>One row: a LabelPresenter per field for the header (record null), else a CellValuePresenter per field.</summary>
        private Grid CreateRow(PropertyDescriptorCollection fields, object record)
        {
            Grid row = new Grid();
            for (int i = 0; i < fields.Count; i++)
            {
                // Columns of the same field share their width across all rows.
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto, SharedSizeGroup = "Field" + i });
                FrameworkElement cell = record == null
                    ? new LabelPresenter(this, fields[i].Name, fields[i].DisplayName)
                    : (FrameworkElement)new CellValuePresenter(this, record, fields[i].Name);
                Grid.SetColumn(cell, i);
                row.Children.Add(cell);
            }
            return row;
        }

        internal void ActivateCell(CellValuePresenter cell)
        {
            if (cell == activeCell)
                return;

            CellActivatingEventArgs activating = new CellActivatingEventArgs { RoutedEvent = CellActivatingEvent };
            RaiseEvent(activating);
            if (activating.Cancel)
            {
                cell.IsActive = false;
                return;
            }

            CellValuePresenter previous = activeCell;
            activeCell = cell;
            if (previous != null)
                previous.IsActive = false;
            ActiveDataItem = cell.DataItem;
            RaiseEvent(new CellActivatedEventArgs { RoutedEvent = CellActivatedEvent });

            // The active cell's record becomes the selected one, unless a handler cancels.
            if (!ReferenceEquals(selectedItem, cell.DataItem))
            {
                SelectedItemsChangingEventArgs changing = new SelectedItemsChangingEventArgs { RoutedEvent = SelectedItemsChangingEvent };
                RaiseEvent(changing);
                if (!changing.Cancel)
                    selectedItem = cell.DataItem;
            }
        }

        internal void SortByField(string fieldName)
        {
            SortingEventArgs sorting = new SortingEventArgs { RoutedEvent = SortingEvent };
            RaiseEvent(sorting);
            if (sorting.Cancel)
                return;

            sortDescending = sortField == fieldName && !sortDescending;
            sortField = fieldName;
            ShowRecords();
        }
    }
}
