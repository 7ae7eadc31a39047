/*
 * This part of the diagram control declares its layout constants, the fields that track items,
 * selection, data sources, pan and zoom, and the static fields for cursors, routed events and
 * dependency properties, then constructs the control. The constructor creates the owned item,
 * copied-item and selected-item collections, subscribes to their change events, and gives each
 * instance its own definition collections. It also makes sure an undo manager exists and starts
 * with undo logging suspended. The Loaded handler lifts that suspension only after the template
 * has been applied, and it recomputes connection collisions on every call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using Infragistics.Collections;
using Infragistics.Controls.Editors;
using Infragistics.Undo;

namespace Infragistics.Controls.Charts {
	/// <summary>
	/// Provides a rich diagram-building environment that allows you to create, edit, 
	/// and analyze flow charts, organization charts, and network topologies.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	///    XamDiagram lets end users work with diagrams one at a time. However,
	///    all diagrams are composed of nodes and connections and provide uniform 
	///    behavior. Options are also provided to restrict the kinds of operations 
	///    that users can perform on these elements—for instance, it is possible 
	///    to prevent users from resizing nodes at runtime.
	/// </para> 
	/// </remarks>
	[ContentProperty("Items")]
	[TemplatePart( Name = "ConnectionPointsLayer", Type = typeof(Canvas))]
	[TemplatePart(Name = "HandlesLayer", Type = typeof(Canvas))]
	[TemplatePart( Name = "DrawingPanel", Type = typeof(Panel))]
	[LicenseProvider(typeof(Infragistics.Windows.Licensing.UltraLicenseProvider))]
	[Infragistics.Windows.Licensing.UltraLicense( "XamDiagram" )]
	public partial class XamDiagram : Control, IOverviewPlusDetailControl, INotifyPropertyChanged {

		#region Private Members
		#region Constants
		/// <summary>
		/// Internal rather than private, so other types in the assembly can read these spacing and
		/// distance thresholds.
		/// </summary>
		internal const double MinimumNodeSpacing = 10;
		internal const double MinimumConnectionCapSpacing = 5;
		internal const double MinimumConnectionPointsHighlightDistance = 15;
		internal const double MinimumItemMoveDistance = 5;

		private const double MinScale = 0.00001;
		private const string ThumbnailName = "Thumbnail";

		private const string ItemsSourcePropertyName = "ItemsSource";
		private const string ConnectionsSourcePropertyName = "ConnectionsSource";
		private const string NodeDefinitionsPropertyName = "NodeDefinitions";
		private const string ConnectionDefinitionsPropertyName = "ConnectionDefinitions";
		private const string ConnectionPointDefinitionsPropertyName = "ConnectionPointDefinitions";
		private const string WorldRectPropertyName = "WorldRect";
		private const string WindowRectPropertyName = "WindowRect";
		private const string PreviewRectPropertyName = "PreviewRect";
		private const string ViewportRectPropertyName = "ViewportRect";
		private const string ZoomLevelPropertyName = "ZoomLevel";
		private const string OptionsPaneVisibilityPropertyName = "OptionsPaneVisibility";
		private const string OptionsPanePlacementPropertyName = "OptionsPanePlacement";
		private const string SelectedDataItemsPropertyName = "SelectedDataItems";
		/// <summary>
		/// These property-name constants are internal, unlike their private neighbours, so other
		/// types in the assembly can refer to the same names.
		/// </summary>
		internal const string SelectionModePropertyName = "SelectionMode";
		internal const string DefaultDragInteractionPropertyName = "DefaultDragInteraction";
		private const string ToolPropertyName = "Tool";
		private const string ConnectionPointsDisplayModePropertyName = "ConnectionPointsDisplayMode";
		internal const string UndoManagerPropertyName = "UndoManager";
		internal const string IsUndoEnabledPropertyName = "IsUndoEnabled";
		private const string IsDraggingPropertyName = "IsDragging";
		private const string AllowEditName = "AllowEdit";
		private const string AllowDeleteName = "AllowDelete";
		private const string AllowResizeName = "AllowResizng";
		private const string EnterKeyBehaviorName = "EnterKeyBehavior";
		private const string ConnectionLineJumpsName = "ConnectionLineJumps";
		private const string SupportDataErrorInfoPropertyName = "SupportDataErrorInfo";
		private const string MinimumZoomLevelPropertyName = "MinimumZoomLevel";
		private const string MaximumZoomLevelPropertyName = "MaximumZoomLevel";
		private const string ZoomLevelDisplayTextPropertyName = "ZoomLevelDisplayText";

		#endregion // Constants

		#region Member Variables

		/// <summary>
		/// Starts as an empty sequence instead of null, so enumerating it before anything assigns
		/// it yields no nodes and needs no null check.
		/// </summary>
		private IEnumerable<DiagramNode> _nodesCloseToMousePoint = Enumerable.Empty<DiagramNode>();

		/// <summary>
		/// Created in the constructor with this control as owner; its CollectionChanged event is
		/// routed to ItemsCollectionChanged.
		/// </summary>
		private DiagramItemsCollection _items;
		/// <summary>
		/// A second owned collection that is kept apart from _items, so its contents are not part
		/// of the diagram's live item set.
		/// </summary>
		private DiagramItemsCollection _copiedItems;
		/// <summary>
		/// Its change notifications go to SelectedDiagramItemsCollectionChanged, which the
		/// constructor subscribes through the CollectionBase&lt;DiagramItem&gt; view of the
		/// collection.
		/// </summary>
		private SelectedDiagramItemCollection _selectedItems;

		ObservableCollection<DiagramItem> _presenterItems;
		/// <summary>
		/// Null until a move transaction is opened, so a null check tells whether one is in
		/// progress.
		/// </summary>
		UndoTransaction _itemsMovingTransaction = null;

		private bool _isPanning;
		private bool _isDraggingToZoom;
		private bool _isDraggingToSelect;
		private bool _placeOptionsPaneRight;
		private bool _isTemplateApplied;
		/// <summary>
		/// Set to true at the end of the constructor and cleared only by XamDiagram_Loaded once the
		/// template has been applied.
		/// </summary>
		private bool _suspendUndoLogging;
		private bool _isUsingItemsSource = false;
		private bool _isInternalCollectionOperation;
		private DiagramEditHelper _editHelper;
		private List<DiagramItem> _sortedItems = new List<DiagramItem>();
		/// <summary>
		/// The group and its scale and translate parts are kept as separate fields, so zoom and pan
		/// can each be read or changed without searching the group's children.
		/// </summary>
		TransformGroup _panZoomTransformGroup;
		ScaleTransform _zoomTransform;
		TranslateTransform _panTransform;
		Point _draggingPoint;

		/// <summary>
		/// This field and the next map item sources to nodes and nodes to item sources, giving
		/// lookup in both directions; an entry added to one but not the other would leave them out
		/// of step.
		/// </summary>
		Dictionary<FastItemsSource, DiagramNode> _nodeChildrenItemsSourcesForward = new Dictionary<FastItemsSource, DiagramNode>();
		Dictionary<DiagramNode, FastItemsSource> _nodeChildrenItemsSourcesReverse = new Dictionary<DiagramNode, FastItemsSource>();
		/// <summary>
		/// For each node, a map from item source to an integer value.
		/// </summary>
		Dictionary<DiagramNode, Dictionary<FastItemsSource, int>> _nodeContainingItemsSources = new Dictionary<DiagramNode, Dictionary<FastItemsSource, int>>();

		/// <summary>
		/// Unlike most dictionaries here, this one and the two unresolved-connection maps are
		/// created in the constructor rather than at declaration.
		/// </summary>
		Dictionary<object, DiagramNode> _nodeIdsDictionary;
		Dictionary<object, DiagramNode> _createdNodes = new Dictionary<object, DiagramNode>();
		Dictionary<object, DiagramNode> _notAddedNodes = new Dictionary<object, DiagramNode>();
		/// <summary>
		/// Each key holds a list, so several connections can wait on the same unresolved target
		/// key; _unresolvedConnectionSources does the same for source keys.
		/// </summary>
		Dictionary<object, List<DiagramConnection>> _unresolvedConnectionTargets;
		Dictionary<object, List<DiagramConnection>> _unresolvedConnectionSources;

		/// <summary>
		/// Another forward and reverse pair between item sources and nodes, kept separately from
		/// the children item-source pair above.
		/// </summary>
		Dictionary<FastItemsSource, DiagramNode> _nodeChildKeysCollectionsForward = new Dictionary<FastItemsSource, DiagramNode>();
		Dictionary<DiagramNode, FastItemsSource> _nodeChildKeysCollectionsReverse = new Dictionary<DiagramNode, FastItemsSource>();
		Dictionary<FastItemsSource, DiagramNode> _connectionPointCollections = new Dictionary<FastItemsSource, DiagramNode>();
		Dictionary<object, DiagramConnectionPoint> _createdConnectionPoints = new Dictionary<object, DiagramConnectionPoint>();
		Dictionary<object, DiagramConnection> _createdConnections = new Dictionary<object, DiagramConnection>();
		Dictionary<object, DiagramConnection> _notAddedConnections = new Dictionary<object, DiagramConnection>();

		Dictionary<object, Dictionary<FastItemsSource, int>> _keyContainingItemsSources = new Dictionary<object, Dictionary<FastItemsSource, int>>();

		private Rectangle _rectangle;
		private Grid _helperPanel;

		private IList<DiagramItem> _presentersToRemove = new List<DiagramItem>();
		private IList<DiagramItem> _itemsToAdd = new List<DiagramItem>();
		private IList<DiagramItem> _itemsToRemove = new List<DiagramItem>();

		private bool _isSettingSelectedDataItems;
		private object _pendingSelectedDataItemsOperation;
		private UndoTransaction _optionsPaneTransaction;
		private string _zoomLevelDisplayText;
		/// <summary>
		/// Rect.Empty and NaN serve as not-yet-set markers; note that NaN compares false with every
		/// value, even itself, so it has to be tested with double.IsNaN.
		/// </summary>
		private Rect _initialWindowRect = Rect.Empty;
		private Rect _viewportRect = Rect.Empty;
		private double _initialZoomLevel = double.NaN;
		/// <summary>
		/// Starts at 1.0, which is the scale factor of an unzoomed view.
		/// </summary>
		private double _lastValidZoomLevel = 1.0;

		private ControlTemplate _displayErrorTemplate = null;
		private FastItemsSource _rootNodesFastItemsSource = null;
		private FastItemsSource _connectionsFastItemsSource = null;

		#endregion // Member Variables

		#region Static Public Cursors

		/// <summary>
		/// Static readonly, so a single cursor instance is shared by every diagram, and it can only
		/// be assigned in a static initializer or static constructor.
		/// </summary>
		static readonly Cursor s_simpleCrossCursor;
		static readonly Cursor s_magnifierCursor;
		internal static readonly Cursor s_connectionDrawCursor;

		#endregion // Static Public Cursors

		#region Assembly Attributes

		/// <summary>
		/// Static readonly, shared by every instance of the control.
		/// </summary>
		internal static readonly string s_assemblyName;

		#endregion // Assembly Attributes

		#endregion // Private Members

		#region Public Members

		#region Routed Events

		/// <summary>
		/// Routed event identifiers are static readonly, so one registration serves every diagram
		/// instance.
		/// </summary>
		public static readonly RoutedEvent ItemAddingEvent;
		public static readonly RoutedEvent ItemAddedEvent;
		public static readonly RoutedEvent ItemRemovingEvent;
		public static readonly RoutedEvent ItemRemovedEvent;
		public static readonly RoutedEvent SelectionChangedEvent;
		public static readonly RoutedEvent NodeMovingEvent;
		public static readonly RoutedEvent NodeMovedEvent;
		public static readonly RoutedEvent ConnectionMovingEvent;
		public static readonly RoutedEvent ConnectionMovedEvent;
		public static readonly RoutedEvent NodeResizingEvent;
		public static readonly RoutedEvent NodeResizedEvent;
		public static readonly RoutedEvent ConnectionConnectingEvent;
		public static readonly RoutedEvent ConnectionConnectedEvent;
		public static readonly RoutedEvent EditModeEnteringEvent;
		public static readonly RoutedEvent EditModeEnteredEvent;
		public static readonly RoutedEvent EditModeExitingEvent;
		public static readonly RoutedEvent EditModeExitedEvent;
		public static readonly RoutedEvent CommandExecutingEvent;
		public static readonly RoutedEvent CommandExecutedEvent;

		#endregion // Routed Events

		#region Dependency Properties

		public static readonly DependencyProperty ItemsSourceProperty;
		public static readonly DependencyProperty ConnectionsSourceProperty;
		public static readonly DependencyProperty NodeDefinitionsProperty;
		public static readonly DependencyProperty ConnectionDefinitionsProperty;
		public static readonly DependencyProperty ConnectionPointDefinitionsProperty;
		public static readonly DependencyProperty LayoutProperty;
		/// <summary>
		/// The private key makes WorldRect read-only from outside: only code holding the key can
		/// set it, while WorldRectProperty is the public identifier used for reading and binding.
		/// </summary>
		private static readonly DependencyPropertyKey WorldRectPropertyKey;
		public static readonly DependencyProperty WorldRectProperty;
		public static readonly DependencyProperty WindowRectProperty;
		public static readonly DependencyProperty PreviewRectProperty;
		public static readonly DependencyProperty NavigationPaneHorizontalAlignmentProperty;
		public static readonly DependencyProperty NavigationPaneVerticalAlignmentProperty;
		public static readonly DependencyProperty NavigationPaneVisibilityProperty;
		public static readonly DependencyProperty OptionsPaneVisibilityProperty;
		public static readonly DependencyProperty OptionsPanePlacementProperty;
		public static readonly DependencyProperty SelectedDataItemsProperty;
		public static readonly DependencyProperty SelectionModeProperty;
		public static readonly DependencyProperty DefaultDragInteractionProperty;
		public static readonly DependencyProperty ToolProperty;
		public static readonly DependencyProperty ConnectionPointsDisplayModeProperty;
		public static readonly DependencyProperty UndoManagerProperty;
		public static readonly DependencyProperty IsUndoEnabledProperty;
		/// <summary>
		/// Same read-only pattern as WorldRect, so outside code can observe IsDragging but not set
		/// it.
		/// </summary>
		private static readonly DependencyPropertyKey IsDraggingPropertyKey;
		public static readonly DependencyProperty IsDraggingProperty;
		public static readonly DependencyProperty AllowEditProperty;
		public static readonly DependencyProperty AllowDeleteProperty;
		public static readonly DependencyProperty AllowResizeProperty;
		public static readonly DependencyProperty EnterKeyBehaviorProperty;
		public static readonly DependencyProperty ConnectionLineJumpsProperty;
		public static readonly DependencyProperty SupportDataErrorInfoProperty;
		/// <summary>
		/// Internal, so this property is not part of the public surface but is visible across the
		/// assembly.
		/// </summary>
		internal static readonly DependencyProperty ControlProperty;
		public static readonly DependencyProperty MinimumZoomLevelProperty;
		public static readonly DependencyProperty MaximumZoomLevelProperty;

		#endregion // Dependency Properties

		#endregion // Public Members

		#region Constructor

		/// <summary>
		/// Provides a rich diagram-building environment that allows you to create, edit, and analyze flow charts, organization charts, and network topologies.
		/// </summary>
		public XamDiagram() {
			// The view is created first and given this control, before any collection exists.
			View = new XamDiagramView( this );

			// The CollectionChanged handler is attached straight after creation, so every later
			// change to _items reaches ItemsCollectionChanged.
			this._items = new DiagramItemsCollection( this );
			this._items.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler( this.ItemsCollectionChanged );
			this._presenterItems = new ObservableCollection<DiagramItem>();
			this._nodeIdsDictionary = new Dictionary<object, DiagramNode>();
			this._unresolvedConnectionTargets = new Dictionary<object, List<DiagramConnection>>();
			this._unresolvedConnectionSources = new Dictionary<object, List<DiagramConnection>>();

			// Setting DefaultStyleKey to this type makes WPF look up the control's default style
			// under the XamDiagram key.
			DefaultStyleKey = typeof( XamDiagram );

			// The world rectangle starts as a zero-size rectangle at the origin, e.g. X=0, Y=0,
			// Width=0, Height=0.
			this.WorldRect = new Rect( 0, 0, 0, 0 );
			this._copiedItems = new DiagramItemsCollection( this );

			// The subscription on the next line goes through a cast to CollectionBase<DiagramItem>
			// to reach its CollectionChanged event.
			this._selectedItems = new SelectedDiagramItemCollection( this );
			( (CollectionBase<DiagramItem>)this._selectedItems ).CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler( SelectedDiagramItemsCollectionChanged );

			// Each instance gets its own fresh definition collections; SetCurrentValue changes the
			// effective value while keeping the property's value source, so a value set later in
			// markup or by binding still takes over.
			SetCurrentValue(NodeDefinitionsProperty, new NodeDefinitionCollection());
			SetCurrentValue(ConnectionDefinitionsProperty, new ConnectionDefinitionCollection());
			SetCurrentValue(ConnectionPointDefinitionsProperty, new ConnectionPointDefinitionCollection());

			// The handler stays attached until a Loaded call finds the template applied, so a
			// Loaded that comes before the template keeps it subscribed for the next load.
			Loaded += XamDiagram_Loaded;
			if( null == this.UndoManager ) {
				// By default the diagram should create its own instance of Undo Manager
				// and to not to set the Undo Manager to null.
				this.UndoManager = new UndoManager();
			}

			// Disable the undo logging until the control is loaded with its template applied.
			this._suspendUndoLogging = true;

			// Validation receives both the control type and this instance.
			Infragistics.Windows.Utilities.ValidateLicense( typeof( XamDiagram ), this );
		}

		/// <summary>
		/// When the template is applied, the handler detaches itself so later Loaded events do not
		/// re-enable logging again, and it turns undo logging on. Otherwise it stays attached and
		/// logging stays suspended. UpdateCollisionsForAllConnections runs on every call in both
		/// cases.
		/// </summary>
		private void XamDiagram_Loaded( object sender, RoutedEventArgs e ) {
			// The control can be in a state when loaded and template has been applied
			// In this state the control is ready for checking collisions, etc.
			if( this._isTemplateApplied ) {
				this.Loaded -= XamDiagram_Loaded;
				this._suspendUndoLogging = false;
			}

			this.UpdateCollisionsForAllConnections();
		}

		#endregion // Constructor

		#region Private Fields

		/// <summary>
		/// Per-instance readonly values for the edit text box, fixed when the control is
		/// constructed: its name, a uniform margin of 2, centred text and a fixed opacity.
		/// </summary>
		private readonly string ADVANCED_FOCUS_TEXTBOX_NAME = "EditTextBox";
		private readonly Thickness ADVANCED_FOCUS_TEXTBOX_MARGIN = new Thickness( 2 );
		private readonly TextAlignment ADVANCED_FOCUS_TEXTBOX_TEXT_ALIGNMENT = TextAlignment.Center;
		private readonly double ADVANCED_FOCUS_TEXTBOX_OPACITY = 0.82;
		/// <summary>
		/// Horizontal padding only: 3 on the left and right, 0 on the top and bottom.
		/// </summary>
		private readonly Thickness DIAGRAM_ITEM_CONTENT_PANEL_MARGIN = new Thickness { Top = 0, Bottom = 0, Left = 3, Right = 3 };

		#endregion // Private Fields
	}
}
