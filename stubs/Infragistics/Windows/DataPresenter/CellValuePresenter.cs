/*
 * Stand-in for the Infragistics CellValuePresenter: one cell of a XamDataGrid, showing one field of one
 * record. Setting IsActive (or clicking the cell) makes it the grid's active cell; a double click on a
 * writable field edits the value in a TextBox bound to the record until Enter or the focus leaves.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Infragistics.Windows.DataPresenter
{
    public class CellValuePresenter : ContentControl
    {
        static CellValuePresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CellValuePresenter), new FrameworkPropertyMetadata(typeof(CellValuePresenter)));
        }

        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(CellValuePresenter),
                new PropertyMetadata(false, OnIsActiveChanged));

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        private readonly XamDataGrid grid;
        private readonly string fieldName;

        internal object DataItem { get; }

        internal CellValuePresenter(XamDataGrid grid, object dataItem, string fieldName)
        {
            this.grid = grid;
            this.fieldName = fieldName;
            DataItem = dataItem;
            ShowValue();
        }

        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CellValuePresenter cell = (CellValuePresenter)d;
            if ((bool)e.NewValue)
                cell.grid.ActivateCell(cell);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            IsActive = true;
            if (e.ClickCount == 2 && IsActive)
                StartEdit();
        }

        private void ShowValue()
        {
            SetBinding(ContentProperty, new Binding(fieldName) { Source = DataItem, Mode = BindingMode.OneWay });
        }

        private void StartEdit()
        {
            PropertyDescriptor field = TypeDescriptor.GetProperties(DataItem)[fieldName];
            if (field == null || field.IsReadOnly || Content is TextBox)
                return;

            // The edit always goes on after this event. The library's EditModeStarting can be
            // cancelled by a handler, but these arguments carry no Cancel to read back.
            grid.RaiseEvent(new Events.EditModeStartingEventArgs { RoutedEvent = XamDataGrid.EditModeStartingEvent });

            TextBox editor = new TextBox();
            // With PropertyChanged as trigger, each keystroke is written straight to the record,
            // and nothing restores the old value. In the library the edited value stays in the
            // editor until edit mode ends, and Escape cancels it.
            editor.SetBinding(TextBox.TextProperty, new Binding(fieldName)
            {
                Source = DataItem,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            });
            editor.TextChanged += (s, args) =>
                grid.RaiseEvent(new Events.CellChangedEventArgs { RoutedEvent = XamDataGrid.CellChangedEvent });
            editor.KeyDown += (s, args) =>
            {
                if (args.Key == Key.Enter)
                    ShowValue();
            };
            editor.LostKeyboardFocus += (s, args) => ShowValue();
            editor.Loaded += (s, args) => editor.Focus();

            BindingOperations.ClearBinding(this, ContentProperty);
            Content = editor;
        }
    }
}
