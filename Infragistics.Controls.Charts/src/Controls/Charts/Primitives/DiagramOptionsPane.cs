/*
 * Provides a templated options pane that follows a bound XamDiagram's selection and reports the
 * state of its own template controls. Setting Diagram moves a SelectionChanged subscription from
 * the old diagram to the new one. Each selection change replaces DataContext with a fresh
 * DiagramOptionsPaneDataContext holding the diagram's SelectedItems, and the template binds to
 * that object. The constructor fills the dash-pattern and font-size lists that the template can
 * offer as choices. ExportVisualData walks the applied template by fixed child positions, first
 * down to a TabControl and then into each tab's Grid, and copies enabled, checked and value states
 * into a DiagramOptionsPaneVisualData. The data context's Mode decides which position-dependent
 * fields it reads.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.AutomationPeers;
using Infragistics.Controls.Editors;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.Controls.Charts.VisualData;
using VisualTreeHelper = System.Windows.Media.VisualTreeHelper;

namespace Infragistics.Controls.Charts.Primitives
{
    /// <summary>
    /// A control for diagram options.
    /// </summary>
    public class DiagramOptionsPane : Control
    {
        #region Private Members

        /// <summary>
        /// Registration name for DiagramProperty. Its metadata carries the change callback that
        /// moves the selection subscription to the new diagram.
        /// </summary>
        private const string DiagramPropertyName = "Diagram";

        /// <summary>
        /// Identifies the Diagram dependency property.
        /// </summary>
        public static DependencyProperty DiagramProperty = DependencyProperty.Register(DiagramPropertyName, typeof(XamDiagram),
            typeof(DiagramOptionsPane),
            new PropertyMetadata(OnDiagramChanged));

        /// <summary>
        /// StrokeDashArrays and FontSizes are registered without metadata, so assigning a new
        /// collection to either one raises no callback in this class.
        /// </summary>
        private const string StrokeDashArraysPropertyName = "StrokeDashArrays";

        /// <summary>
        /// Identifies the StrokeDashArrays dependency property.
        /// </summary>
        public static DependencyProperty StrokeDashArraysProperty = DependencyProperty.Register(
            StrokeDashArraysPropertyName, typeof(ObservableCollection<string>),
            typeof(DiagramOptionsPane));

        private const string FontSizesPropertyName = "FontSizes";

        /// <summary>
        /// Identifies the FontSizes dependency property.
        /// </summary>
        public static DependencyProperty FontSizesProperty =
            DependencyProperty.Register(FontSizesPropertyName, typeof(ObservableCollection<double>),
            typeof(DiagramOptionsPane));

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramOptionsPane"/> class.
        /// </summary>
        public DiagramOptionsPane()
        {
            // Each instance builds its own list here. A default value given in property metadata
            // would be one collection shared by every pane. The first entry is an empty string and
            // the rest are space-separated number strings.
            StrokeDashArrays = new ObservableCollection<string>
            {
                string.Empty,
                "17 8",
                "9 4",
                "3 1",
                "9 4 2 4",
                "9 4 2 4 2 4",
                "21 4 5 4"
            };

            // Font sizes offered as choices, in ascending order from 6 to 60. Like the dash list,
            // each pane gets a new collection.
            FontSizes = new ObservableCollection<double>
            {
                6,
                8,
                9,
                10,
                11,
                12,
                14,
                16,
                18,
                24,
                30,
                36,
                48,
                60
            };
        }
        #endregion //Constructor

        #region DefaultStyleKey
        /// <summary>
        /// Runs once for the type, before any instance is created.
        /// </summary>
        static DiagramOptionsPane()
        {
            // Points DefaultStyleKey at this type, so the theme's style for DiagramOptionsPane
            // supplies the template that ExportVisualData later walks.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DiagramOptionsPane), new FrameworkPropertyMetadata(typeof(DiagramOptionsPane)));


        }
        #endregion //DefaultStyleKey       

        #region Public Members

        #region Properties

        #region Diagram

        /// <summary>
        /// A reference to the XamDiagram.
        /// </summary>
        public XamDiagram Diagram
        {
            get
            {
                return (XamDiagram)GetValue(DiagramProperty);
            }
            set
            {
                SetValue(DiagramProperty, value);
            }
        }

        /// <summary>
        /// PropertyMetadata requires a static callback. This one forwards the old and new values to
        /// the instance's virtual overload, where subclasses can change the handling.
        /// </summary>
        private static void OnDiagramChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DiagramOptionsPane)d).OnDiagramChanged((XamDiagram)e.OldValue,
                                               (XamDiagram)e.NewValue);
        }

        /// <summary>
        /// Called when the Diagram property has changed.
        /// </summary>
        protected virtual void OnDiagramChanged(XamDiagram oldValue, XamDiagram newValue)
        {
            // Detaches from the previous diagram first, so a replaced diagram no longer overwrites
            // this pane's DataContext. A null old value (first assignment) or null new value
            // (clearing) skips that side.
            if (oldValue != null)
            {
                oldValue.SelectionChanged -= new EventHandler<DiagramSelectionChangedEventArgs>(Diagram_SelectedDiagramItemsChanged);
            }
            if (newValue != null)
            {
                newValue.SelectionChanged += new EventHandler<DiagramSelectionChangedEventArgs>(Diagram_SelectedDiagramItemsChanged);
            }
        }

        /// <summary>
        /// Runs on SelectionChanged of the current Diagram. It reads SelectedItems through the
        /// Diagram property, not through sender.
        /// </summary>
        private void Diagram_SelectedDiagramItemsChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            // A new object is created on every change instead of updating the current one.
            // Assigning it to DataContext changes the value, so bindings in the template
            // re-evaluate against the new selection.
            DiagramOptionsPaneDataContext optionsPaneDataContext = new DiagramOptionsPaneDataContext();
            optionsPaneDataContext.Items = Diagram.SelectedItems;
            DataContext = optionsPaneDataContext;
        }
        #endregion //Diagram

        #region StrokeDashArrays

        /// <summary>
        /// A collection of stroke dash array strings.
        /// </summary>
        public ObservableCollection<string> StrokeDashArrays
        {
            get
            {
                return (ObservableCollection<string>)GetValue(StrokeDashArraysProperty);
            }
            set
            {
                SetValue(StrokeDashArraysProperty, value);
            }
        }
        #endregion //StrokeDashArrays

        #region FontSizes

        /// <summary>
        /// A collection of font size values.
        /// </summary>
        public ObservableCollection<double> FontSizes
        {
            get
            {
                return (ObservableCollection<double>)GetValue(FontSizesProperty);
            }
            set
            {
                SetValue(FontSizesProperty, value);
            }
        }

        #endregion //FontSizes

        #endregion //Properties

        #region ExportVisualData

        /// <summary>
        /// Exports the visual data for a <see cref="DiagramOptionsPane"/> <see cref="Control"/>.
        /// </summary>
        /// <returns>DiagramOptionsPaneVisualData with visual information of the control.</returns>
        public DiagramOptionsPaneVisualData ExportVisualData()
        {
            // Visibility, size and position are filled in before any template check, so they are
            // reported even when no template is applied.
            DiagramOptionsPaneVisualData retVal = new DiagramOptionsPaneVisualData();

            var dataContext = DataContext as DiagramOptionsPaneDataContext;

            retVal.IsVisible = IsVisible;
            retVal.Width = ActualWidth;
            retVal.Height = ActualHeight;
            // Canvas.GetLeft and GetTop return the attached values, which are NaN when the pane
            // has not been positioned on a Canvas.
            retVal.X = Canvas.GetLeft(this);
            retVal.Y = Canvas.GetTop(this);

            // no children, theme is not loaded
            if (0 >= VisualTreeHelper.GetChildrenCount(this))
            {
                // Zero visual children means no template has been applied, so only the geometry
                // fields are returned.
                return retVal;
            }

            // Everything below depends on the exact shape of the template. Tab order and the child
            // indexes in each Grid are fixed positions, so reordering controls in the template
            // changes which values are exported.
            TabControl tabControl = ExportTabControl();

            // A template whose third nested level is not a TabControl also stops the export after
            // the geometry fields.
            if (tabControl == null)
            {
                return retVal;
            }

            // Tab 0 holds the edit buttons at children 0 to 3, in the order cut, copy, paste,
            // delete. A missing grid yields false for all four.
            Grid cutCopyPasteDeleteGrid = ExportContainer(tabControl, 0);
            retVal.IsCutEnabled = ExportButtonIsEnabled(cutCopyPasteDeleteGrid, 0);
            retVal.IsCopyEnabled = ExportButtonIsEnabled(cutCopyPasteDeleteGrid, 1);
            retVal.IsPasteEnabled = ExportButtonIsEnabled(cutCopyPasteDeleteGrid, 2);
            retVal.IsDeleteEnabled = ExportButtonIsEnabled(cutCopyPasteDeleteGrid, 3);

            // Tab 1 holds appearance settings: the fill colour picker at child 1 and the opacity
            // slider at child 3.
            Grid appearanceGrid = ExportContainer(tabControl, 1);
            retVal.ItemFill = ExportColor(appearanceGrid, 1);
            retVal.ItemOpacity = ExportOpacity(appearanceGrid, 3);

            //export height, width vs x1,x2 and y1,y2 for different modes
            if (dataContext != null && dataContext.Mode == DiagramOptionsPaneMode.Nodes)
            {
                // Nodes mode reads width, height, X and Y from children 5, 7, 10 and 12 of the
                // appearance grid. When DataContext is not a DiagramOptionsPaneDataContext, as
                // before the first selection change, neither branch runs and these fields are not
                // assigned.
                retVal.NodeWidth = ExportNumericInput(appearanceGrid, 5);
                retVal.NodeHeight = ExportNumericInput(appearanceGrid, 7);
                retVal.NodeX = ExportNumericInput(appearanceGrid, 10);
                retVal.NodeY = ExportNumericInput(appearanceGrid, 12);
            }
            else if (dataContext != null && dataContext.Mode == DiagramOptionsPaneMode.Connections)
            {
                // Connections mode reads the start and end coordinates from children 14, 16, 18
                // and 20 of the same grid.
                retVal.ConnectionStartX = ExportNumericInput(appearanceGrid, 14);
                retVal.ConnectionStartY = ExportNumericInput(appearanceGrid, 16);
                retVal.ConnectionEndX = ExportNumericInput(appearanceGrid, 18);
                retVal.ConnectionEndY = ExportNumericInput(appearanceGrid, 20);
            }

            // Tab 2 holds stroke settings: the colour picker at child 1, the thickness input at
            // child 3 and the dash combo box at child 5.
            Grid strokeGrid = ExportContainer(tabControl, 2);
            retVal.ItemStroke = ExportColor(strokeGrid, 1);
            retVal.ItemStrokeThickness = ExportNumericInput(strokeGrid, 3);
            retVal.ItemDashType = ExportItemDashType(strokeGrid, 5);

            //export cap types for connectors
            if (dataContext != null && dataContext.Mode == DiagramOptionsPaneMode.Connections)
            {
                // Child 6 of the stroke grid is a nested Grid. It holds the cap type combo boxes
                // at positions 2 and 3 and the cap size inputs at 4 and 5. Its child 1 is a
                // further Grid whose third child is the straight-line radio button.
                retVal.ConnectionStartCapType = ExportPropertyInGrid<ComboBox>(strokeGrid, 6, 2);
                retVal.ConnectionStartCapSize = ExportPropertyInGrid<XamNumericInput>(strokeGrid, 6, 4);
                retVal.ConnectionEndCapType = ExportPropertyInGrid<ComboBox>(strokeGrid, 6, 3);
                retVal.ConnectionEndCapSize = ExportPropertyInGrid<XamNumericInput>(strokeGrid, 6, 5);
                retVal.IsConnectionStraight = ExportIsConnectionStraight(strokeGrid);
            }

            // Tab 3 holds text settings: the TextBox at child 0, the font family and size combo
            // boxes inside the Grid at child 1, and the bold and italic toggles inside the Grid at
            // child 2. The text colour picker is at position 2 of that same child-2 grid.
            Grid textGrid = ExportContainer(tabControl, 3);
            retVal.ItemText = ExportText(textGrid, 0);
            retVal.ItemFontFamily = ExportPropertyInGrid<ComboBox>(textGrid, 1, 0);
            retVal.ItemFontSize = ExportPropertyInGrid<ComboBox>(textGrid, 1, 1);
            retVal.IsTextBold = ExportButtonIsChecked(textGrid, 0);
            retVal.IsTextItalic = ExportButtonIsChecked(textGrid, 1);
            retVal.ItemTextColor = ExportColor(textGrid, 2, 2);

            return retVal;
        }

        /// <summary>
        /// Descends three levels and always takes the first child: pane, then template root, then
        /// its first child, then the TabControl. If the last element is not a TabControl, the
        /// method returns null.
        /// </summary>
        private TabControl ExportTabControl()
        {
            DependencyObject visualTreeFirstItem = VisualTreeHelper.GetChild(this, 0);
            if (visualTreeFirstItem == null)
            {
                return null;
            }

            DependencyObject visualTreeSecondItem = VisualTreeHelper.GetChild(visualTreeFirstItem, 0);
            if (visualTreeSecondItem == null)
            {
                return null;
            }

            return VisualTreeHelper.GetChild(visualTreeSecondItem, 0) as TabControl;
        }

        /// <summary>
        /// Returns false for a disabled button and also when the grid or the Button is missing, so
        /// a false result does not tell the two apart.
        /// </summary>
        private bool ExportButtonIsEnabled(Grid container, int index)
        {
            if (container == null)
                return false;

            Button propertyButton = container.Children[index] as Button;
            if (propertyButton == null)
                return false;

            return propertyButton.IsEnabled;
        }

        /// <summary>
        /// Follows stroke grid child 6, then its child 1, then that grid's child 2. Returns null
        /// when any grid on this path or the radio button is missing; otherwise returns the radio
        /// button's IsChecked, which can itself be null.
        /// </summary>
        private bool? ExportIsConnectionStraight(Grid container)
        {
            if (container == null)
                return default(bool?);

            Grid capTypesGrid = container.Children[6] as Grid;
            if (capTypesGrid == null)
                return default(bool?);

            Grid lineVisibilityGrid = capTypesGrid.Children[1] as Grid;
            if (lineVisibilityGrid == null)
                return default(bool?);

            RadioButton straightNodeButton = lineVisibilityGrid.Children[2] as RadioButton;
           
            return straightNodeButton?.IsChecked;
        }

        /// <summary>
        /// propertyIndex selects a toggle inside the Grid at child 2. ExportVisualData passes 0 for
        /// bold and 1 for italic.
        /// </summary>
        private bool? ExportButtonIsChecked(Grid container, int propertyIndex)
        {
            if (container == null)
                return default(bool?);

            Grid boldItalicGrid = container.Children[2] as Grid;
            if (boldItalicGrid == null)
                return default(bool?);

            ToggleButton propertyButton = boldItalicGrid.Children[propertyIndex] as ToggleButton;

            return propertyButton?.IsChecked;
        }

        /// <summary>
        /// Maps a tab index to the Grid used as that tab's content. An entry that is not a TabItem,
        /// or content that is not a Grid, yields null, and every Export helper treats a null
        /// container as nothing to read.
        /// </summary>
        private Grid ExportContainer(TabControl tabControl, int index)
        {

            TabItem item = tabControl.Items[index] as TabItem;
            if (item == null)
                return null;

            return item.Content as Grid;
        }

        /// <summary>
        /// With secondIndex at its -1 default, the picker is read directly at
        /// container.Children[index]. Otherwise index picks a nested Grid and secondIndex picks the
        /// picker inside it. For example, ExportColor(textGrid, 2, 2) reads
        /// textGrid.Children[2].Children[2]. An unset SelectedColor gives null; a set one gives the
        /// colour's ToString text.
        /// </summary>
        private string ExportColor(Grid container, int index, int secondIndex = -1)
        {
            if (container == null)
                return null;

            Grid secondLevelContainer = null;
            if (secondIndex != -1)
            {
                secondLevelContainer = container.Children[index] as Grid;
                if (secondLevelContainer == null)
                    return null;
            }
            else
            {
                secondLevelContainer = container;
            }

            XamColorPicker colorPicker = secondLevelContainer.Children[secondIndex == -1 ? index : secondIndex] as XamColorPicker;
            if (colorPicker == null || colorPicker.SelectedColor == null)
                return null;

            return colorPicker.SelectedColor.ToString();
        }

        /// <summary>
        /// double.ToString() formats with the current culture, so the decimal separator in the
        /// exported opacity follows the thread culture.
        /// </summary>
        private string ExportOpacity(Grid container, int index)
        {
            if (container == null)
                return null;

            Slider opacitySlider = container.Children[index] as Slider;
            if (opacitySlider != null)
                return opacitySlider.Value.ToString();

            return null;
        }

        /// <summary>
        /// Returns null both when the input is missing and when its Value is null, so an empty
        /// numeric field exports the same as a missing one.
        /// </summary>
        private string ExportNumericInput(Grid container, int index)
        {
            if (container == null)
                return null;

            XamNumericInput numericInput = container.Children[index] as XamNumericInput;
            if (numericInput != null && numericInput.Value != null)
                return numericInput.Value.ToString();

            return null;
        }

        private string ExportItemDashType(Grid container, int index)
        {
            if (container == null)
                return null;

            ComboBox comboBox = container.Children[index] as ComboBox;
            if (comboBox != null && comboBox.SelectedValue != null)
                return comboBox.SelectedValue.ToString();

            return null;
        }

        /// <summary>
        /// Returns the TextBox text as it is, which may be an empty string. The result is null only
        /// when the grid or the TextBox is missing.
        /// </summary>
        private string ExportText(Grid container, int index)
        {
            if (container == null)
                return null;

            TextBox textBox = container.Children[index] as TextBox;
            if (textBox != null)
                return textBox.Text;

            return null;
        }

        /// <summary>
        /// Dispatches on the simple type name of T, so only ComboBox and XamNumericInput are read
        /// and any other T yields null. For a ComboBox, SelectedValue is used first and Text is the
        /// fallback when nothing is selected.
        /// </summary>
        private string ExportPropertyInGrid<T>(Grid container, int panelIndex, int propertyIndex) where T : Control
        {
            if (container == null)
                return null;

            Grid grid = container.Children[panelIndex] as Grid;

            if (grid == null)
                return null;

            string typeName = typeof(T).Name;

            switch (typeName)
            {
                case "ComboBox":
                    ComboBox comboBox = grid.Children[propertyIndex] as ComboBox;
                    if (comboBox != null)
                    {
                        if (comboBox.SelectedValue != null)
                            return comboBox.SelectedValue.ToString();
                        if (comboBox.Text != null)
                            return comboBox.Text;
                    }
                    break;
                case "XamNumericInput":
                    XamNumericInput numericInput = grid.Children[propertyIndex] as XamNumericInput;
                    if (numericInput != null && numericInput.Value != null)
                        return numericInput.Value.ToString();
                    break;
            }

            return null;
        }

        #endregion //ExportVisualData

        #endregion //Public Members

        #region Overrides

        /// <summary>
        /// Supplies the automation peer that UI Automation clients use to inspect this pane.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new DiagramOptionsPaneAutomationPeer(this);
        }

        #endregion //Overrides
    }
}
