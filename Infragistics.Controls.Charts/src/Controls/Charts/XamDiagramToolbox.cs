/*
 * A control that holds a collection of categories of diagram items and keeps a second,
 * custom-category collection mirrored into it. When the control is initialized, it inserts two
 * predefined categories (basic shapes and connections) at the front, unless a category that is
 * neither custom nor predefined was added to Categories before then. It listens to the Categories
 * collection to raise its own CategoryAdding and CategoryAdded events. Removing a category from
 * Categories also removes it from CustomCategories. ExportVisualData reads the item data and walks
 * the applied template's visual tree by fixed child indexes to report header styling and the
 * hosted item panels.
 */
namespace Infragistics.Controls.Charts
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Infragistics.AutomationPeers;
    using Infragistics.Controls.Charts.VisualData;
    using Infragistics.Windows;
    using Infragistics.Windows.Licensing;

    /// <summary>
    /// A control that represents a collection of categorized <see cref="DiagramItem"/> objects which can be dropped onto a <see cref="XamDiagram"/>.
    /// </summary>
    [LicenseProviderAttribute(typeof(Infragistics.Windows.Licensing.UltraLicenseProvider))]
    [UltraLicenseAttribute("XamDiagramToolbox")]
    public class XamDiagramToolbox : Control
    {
        /// <summary>
        /// Backing store for CustomCategories. Its CollectionChanged handler copies additions into
        /// Categories and removes deletions from it.
        /// </summary>
        private ObservableCollection<DiagramToolboxCategory> _customCategories;
        /// <summary>
        /// Snapshot of the custom categories taken after every change. A Reset event carries no old
        /// items, so this array is the only record of what must be taken out of Categories.
        /// </summary>
        private DiagramToolboxCategory[] _lastCustomCategories;
        /// <summary>
        /// Set once a category flagged neither custom nor predefined is added to Categories, and
        /// never cleared. When set before Initialized fires, it stops the predefined categories
        /// from being inserted.
        /// </summary>
        private bool _overridePredefinedCategories;

        #region Constructor

        static XamDiagramToolbox()
        {
            // Points the default style key at this type, so the style defined for
            // XamDiagramToolbox in the theme is the one applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamDiagramToolbox), new FrameworkPropertyMetadata(typeof(XamDiagramToolbox)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XamDiagramToolbox"/> class.
        /// </summary>
        public XamDiagramToolbox()
        {
            // Setting Categories runs OnCategoriesPropertyChanged, which hooks the collection's
            // events. _customCategories is still null at this point, which is why that callback
            // checks CustomCategories for null.
            Categories   = new DiagramToolboxCategoryCollection();
            _customCategories = new ObservableCollection<DiagramToolboxCategory>();
            // From here on, any add, remove, replace or reset in CustomCategories is mirrored into
            // Categories.
            _customCategories.CollectionChanged += new NotifyCollectionChangedEventHandler(CustomCategories_CollectionChanged);

            // Predefined categories are inserted on Initialized, not in the constructor, so that
            // categories added during initialization can first set _overridePredefinedCategories.
            Initialized += new EventHandler(XamDiagramToolbox_Initialized);
            
            Utilities.ValidateLicense(typeof(XamDiagramToolbox), this);
        }
        #endregion

        #region Dependency Properties
        #region Header

        /// <summary>
        /// Identifies the <see cref="Header"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(XamDiagramToolbox));

        /// <summary>
        /// Gets or sets the toolbox header which is placed at the top of the <see cref="XamDiagramToolbox"/> as a visual separation between the <see cref="XamDiagramToolbox"/> and its category items and toolbox items.
        /// </summary>
        /// <seealso cref="HeaderBackground"/>
        /// <seealso cref="HeaderForeground"/>
        /// <seealso cref="HeaderBorderBrush"/>
        /// <seealso cref="HeaderBorderThickness"/>
        /// <seealso cref="HeaderVisibility"/>
        public object Header
        {
            get
            {
                return this.GetValue(HeaderProperty);
            }
            set
            {
                this.SetValue(XamDiagramToolbox.HeaderProperty, value);
            }
        }
        #endregion

        #region HeaderBackground

        /// <summary>
        /// Identifies the <see cref="HeaderBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty = DependencyProperty.Register("HeaderBackground", typeof(Brush), typeof(XamDiagramToolbox));

        /// <summary>
        /// Gets or sets the brush that is used to paint the background of the <see cref="XamDiagramToolbox"/> header.
        /// </summary>
        /// <seealso cref="Header"/>
        /// <seealso cref="HeaderForeground"/>
        /// <seealso cref="HeaderBorderBrush"/>
        /// <seealso cref="HeaderBorderThickness"/>
        /// <seealso cref="HeaderVisibility"/>
        public Brush HeaderBackground
        {
            get
            {
                return (Brush)this.GetValue(XamDiagramToolbox.HeaderBackgroundProperty);
            }
            set
            {
                this.SetValue(XamDiagramToolbox.HeaderBackgroundProperty, value);
            }
        }

        #endregion

        #region HeaderBorderBrush

        /// <summary>
        /// Identifies the <see cref="HeaderBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBorderBrushProperty = DependencyProperty.Register("HeaderBorderBrush", typeof(Brush), typeof(XamDiagramToolbox));

        /// <summary>
        /// Gets or sets the brush that is used to draw the border that is drawn around the <see cref="XamDiagramToolbox.Header"/>.
        /// </summary>
        /// <seealso cref="Header"/>
        /// <seealso cref="HeaderBackground"/>
        /// <seealso cref="HeaderForeground"/>
        /// <seealso cref="HeaderBorderThickness"/>
        /// <seealso cref="HeaderVisibility"/>
        public Brush HeaderBorderBrush
        {
            get
            {
                return (Brush)this.GetValue(XamDiagramToolbox.HeaderBorderBrushProperty);
            }
            set
            {
                this.SetValue(XamDiagramToolbox.HeaderBorderBrushProperty, value);
            }
        }

        #endregion

        #region HeaderBorderThickness
        /// <summary>
        /// Identifies the <see cref="HeaderBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBorderThicknessProperty = DependencyProperty.Register("HeaderBorderThickness", typeof(Thickness), typeof(XamDiagramToolbox));

        /// <summary>
        /// Gets or sets value that represents the thickness of the <see cref="XamDiagramToolbox.Header"/> border.
        /// </summary>
        /// <seealso cref="Header"/>
        /// <seealso cref="HeaderBackground"/>
        /// <seealso cref="HeaderForeground"/>
        /// <seealso cref="HeaderBorderBrush"/>
        public Thickness HeaderBorderThickness
        {
            get
            {
                return (Thickness)this.GetValue(XamDiagramToolbox.HeaderBorderThicknessProperty);
            }
            set
            {
                this.SetValue(XamDiagramToolbox.HeaderBorderThicknessProperty, value);
            }
        }

        #endregion

        #region HeaderForeground
        /// <summary>
        /// Identifies the <see cref="HeaderForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty = DependencyProperty.Register("HeaderForeground", typeof(Brush), typeof(XamDiagramToolbox));

        /// <summary>
        /// Gets or sets the brush that is used to paint the <see cref="Header"/> text of the <see cref="XamDiagramToolbox"/>.
        /// </summary>
        /// <seealso cref="Header"/>
        /// <seealso cref="HeaderBackground"/>
        /// <seealso cref="HeaderBorderBrush"/>
        /// <seealso cref="HeaderBorderThickness"/>
        /// <seealso cref="HeaderVisibility"/>
        public Brush HeaderForeground
        {
            get
            {
                return (Brush)this.GetValue(XamDiagramToolbox.HeaderForegroundProperty);
            }
            set
            {
                this.SetValue(XamDiagramToolbox.HeaderForegroundProperty, value);
            }
        }
        #endregion

        #region HeaderVisibility
        /// <summary>
        /// Identifies the <see cref="HeaderVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderVisibilityProperty = DependencyProperty.Register("HeaderVisibility", typeof(Visibility), typeof(XamDiagramToolbox));

        /// <summary>
        /// Gets or sets whether the <see cref="XamDiagramToolbox.Header"/> is visible. Default is <see cref="Visibility.Visible"/>.
        /// </summary>
        /// <seealso cref="Header"/>
        /// <seealso cref="HeaderBackground"/>
        /// <seealso cref="HeaderForeground"/>
        /// <seealso cref="HeaderBorderBrush"/>
        /// <seealso cref="HeaderBorderThickness"/>
        public Visibility HeaderVisibility
        {
            get
            {
                return (Visibility)this.GetValue(XamDiagramToolbox.HeaderVisibilityProperty);
            }
            set
            {
                this.SetValue(XamDiagramToolbox.HeaderVisibilityProperty, value);
            }
        }
        #endregion

        #region Categories

        /// <summary>
        /// Identified the <see cref="Categories"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CategoriesProperty = DependencyProperty.Register(
            "Categories",
            typeof(DiagramToolboxCategoryCollection),
            typeof(XamDiagramToolbox),
            new PropertyMetadata(new PropertyChangedCallback(OnCategoriesPropertyChanged)));

        /// <summary>
        /// Gets or sets the categorized collection of items that can be dropped onto the <see cref="XamDiagram"/>.
        /// </summary>
        public DiagramToolboxCategoryCollection Categories
        {
            get
            {
                return (DiagramToolboxCategoryCollection)this.GetValue(XamDiagramToolbox.CategoriesProperty);
            }
            set
            {
                this.SetValue(XamDiagramToolbox.CategoriesProperty, value);
            }
        }

        /// <summary>
        /// Moves the event subscriptions from the old collection to the new one and empties
        /// CustomCategories, so custom categories are not carried over to a replacement collection.
        /// </summary>
        private static void OnCategoriesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var xamDiagramToolbox = d as XamDiagramToolbox;
            if (xamDiagramToolbox != null)
            {
                var oldCategories = (DiagramToolboxCategoryCollection)e.OldValue;
                if (oldCategories != null)
                {
                    oldCategories.CategoryAdding -= xamDiagramToolbox.Categories_CollectionChanging;
                    oldCategories.CollectionChanged -= xamDiagramToolbox.Categories_CollectionChanged;
                }

                if (xamDiagramToolbox.CustomCategories != null)
                {
                    // By the time this callback runs, Categories already returns the new
                    // collection, so the Reset raised here removes the previous custom categories
                    // from the new collection. That happens before the new collection's handlers
                    // are attached, so those removals do not re-enter
                    // Categories_CollectionChanged.
                    xamDiagramToolbox.CustomCategories.Clear();
                }

                var newCategories = (DiagramToolboxCategoryCollection)e.NewValue;
                if (newCategories != null)
                {
                    // CategoryAdding gives the control a chance to cancel an addition before it
                    // happens; CollectionChanged reports it afterwards.
                    newCategories.CategoryAdding += xamDiagramToolbox.Categories_CollectionChanging;
                    newCategories.CollectionChanged += xamDiagramToolbox.Categories_CollectionChanged;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Gets or sets the custom collection of categories which will automatically be added to the <see cref="XamDiagramToolbox.Categories"/> property.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If this collection is updated after the <see cref="XamDiagramToolbox"/> has been initialized, the changes will be applied and they will override the predefined categories.
        /// For example adding a new <see cref="DiagramToolboxCategory"/> object to this collection will clear out all predefined categories from the <see cref="XamDiagramToolbox"/>.
        /// </para>
        /// </remarks>
        public ObservableCollection<DiagramToolboxCategory> CustomCategories
        {
            get { return _customCategories; }
            set
            {
                // Assigning the same collection again does nothing, which keeps the snapshot and
                // the subscription unchanged.
                if (_customCategories != value)
                {
                    if (_customCategories != null)
                    {
                        // Takes out the categories the previous collection had put into
                        // Categories, using the snapshot rather than the old collection's current
                        // contents.
                        this.RemoveCustomCategoriesFromCategories();
                    }

                    // Moves the change handler to the new collection, so later edits to the old
                    // one no longer affect Categories.
                    _customCategories.CollectionChanged -= CustomCategories_CollectionChanged;
                    _customCategories = value;
                    _customCategories.CollectionChanged += CustomCategories_CollectionChanged;

                    foreach (DiagramToolboxCategory item in _customCategories)
                    {
                        // Categories already present are skipped, so assigning a collection whose
                        // items are already shown does not duplicate them.
                        if (this.Categories != null && !this.Categories.Contains(item))
                        {
                            // IsCustom is set before Add, so Categories_CollectionChanged does not
                            // treat the category as user-added and does not set
                            // _overridePredefinedCategories.
                            item.IsCustom = true;
                            this.Categories.Add(item);
                        }
                    }

                    // Records the new contents so that a later reassignment or Reset can remove
                    // exactly these categories.
                    _lastCustomCategories = _customCategories.ToArray();
                }
            }
        }

        #region Methods

        #region PUBLIC METHODS

        /// <summary>
        /// Serializes all properties that make up the unique "skin" of this instance of a <see cref="XamDiagramToolbox"/>.
        /// </summary>
        /// <returns>A <see cref="DiagramToolboxVisualData"/> object</returns>
        public DiagramToolboxVisualData ExportVisualData()
        {
            // Builds a snapshot of the toolbox for inspection; the header title comes from
            // Header's ToString, and is null when Header is unset.
            DiagramToolboxVisualData diagramToolboxVisualData = new DiagramToolboxVisualData();
            diagramToolboxVisualData.Title = this.Header != null ? this.Header.ToString() : null;
            try
            {
                // Follows the first child three levels down the applied template to reach the
                // header Border, whose first child is expected to be a Control. Any exception, for
                // example when no template is applied yet, is swallowed and leaves the header
                // styling fields at their defaults.
                DependencyObject headerChild = VisualTreeHelper.GetChild((DependencyObject)VisualTreeHelper.GetChild((DependencyObject)VisualTreeHelper.GetChild(this, 0), 0), 0);
                diagramToolboxVisualData.HeaderForeground = AppearanceHelper.FromBrush(((Control)VisualTreeHelper.GetChild(headerChild, 0)).Foreground);
                diagramToolboxVisualData.HeaderBorderBrush = AppearanceHelper.FromBrush(((Border)headerChild).BorderBrush);
                diagramToolboxVisualData.HeaderBackground = AppearanceHelper.FromBrush(((Border)headerChild).Background);
                // Only the top edge of the border is reported as the thickness.
                diagramToolboxVisualData.HeaderBorderThickness = ((Border)headerChild).BorderThickness.Top;
            }
            catch (Exception)
            { }
            // One entry is added per category and per item in collection order, so counts match
            // Categories even when details are left empty.
            diagramToolboxVisualData.Categories = new DiagramToolboxCategoriesVisualData();
            foreach (var diagramToolboxCategory in this.Categories)
            {
                DiagramToolboxCategoryVisualData diagramToolboxCategoryVisualData = new DiagramToolboxCategoryVisualData();
                diagramToolboxCategoryVisualData.Title = diagramToolboxCategory.Name;
                diagramToolboxCategoryVisualData.Items = new DiagramToolboxItemsVisualData();
                foreach (var diagramToolboxItem in diagramToolboxCategory.Items)
                {
                    DiagramToolboxItemVisualData diagramToolboxItemVisualData = new DiagramToolboxItemVisualData();
                    // Items of a collapsed category are still listed but carry no title,
                    // foreground, shape data or type.
                    if (diagramToolboxCategory.IsExpanded)
                    {
                        diagramToolboxItemVisualData.Title = diagramToolboxItem.Title;
                        // Uses the toolbox's own Foreground for every item, not a per-item brush.
                        diagramToolboxItemVisualData.Foreground = Foreground.ToString();
                        diagramToolboxItemVisualData.Item = diagramToolboxItem.Item.ExportViewShapes();

                        // For nodes, visibility is taken from the node; for other item types it is
                        // left as ExportViewShapes returned it.
                        if (diagramToolboxItem.Item is DiagramNode)
                        {
                            DiagramNode node = diagramToolboxItem.Item as DiagramNode;
                            diagramToolboxItemVisualData.Item.IsVisible = node.Visibility == System.Windows.Visibility.Visible;
                        }
                        // ItemType is set only for nodes and connections; any other DiagramItem
                        // keeps the default value.
                        if (diagramToolboxItem.Item is DiagramNode)
                        {
                            diagramToolboxItemVisualData.ItemType = DiagramItemType.Node;
                        }
                        else if (diagramToolboxItem.Item is DiagramConnection)
                        {
                            diagramToolboxItemVisualData.ItemType = DiagramItemType.Connection;
                        }
                    }
                    diagramToolboxCategoryVisualData.Items.Add(diagramToolboxItemVisualData);
                }
                diagramToolboxVisualData.Categories.Add(diagramToolboxCategoryVisualData);
            }
            // One panel entry per category index i, found by a fixed path of child indexes through
            // the template, with i choosing the category's branch.
            diagramToolboxVisualData.ToolboxItemsPanels = new List<DiagramToolboxItemsPanel.DiagramToolboxItemsPanelVisualData>();
            for (int i = 0; i < this.Categories.Count; i++)
            {
                try
                {
                    DiagramToolboxItemsPanel diagramToolboxItemsPanel = VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(this, 0), 0), 1), 0), 1), 0), 0), 0), 0), i), 0), 0), 0), 1), 0), 0), 0), 0), 0) as DiagramToolboxItemsPanel;
                    DiagramToolboxItemsPanel.DiagramToolboxItemsPanelVisualData diagramToolboxItemsPanelVisualData = new DiagramToolboxItemsPanel.DiagramToolboxItemsPanelVisualData();
                    // If the path ends at something other than a DiagramToolboxItemsPanel, an
                    // entry is still added, with a null item list, so later indexes stay aligned
                    // with the categories.
                    if (diagramToolboxItemsPanel != null && diagramToolboxItemsPanel.Children != null)
                    {
                        diagramToolboxItemsPanelVisualData.DiagramToolboxCategoryItems = new List<DiagramToolboxCategoryItem>();
                        for (int j = 0; j < diagramToolboxItemsPanel.Children.Count; j++)
                        {
                            // Children that are not DiagramToolboxCategoryItem are added as null
                            // by the as-cast, which keeps the list the same length as the panel's
                            // children.
                            diagramToolboxItemsPanelVisualData.DiagramToolboxCategoryItems.Add(diagramToolboxItemsPanel.Children[j] as DiagramToolboxCategoryItem);
                        }
                    }
                    diagramToolboxVisualData.ToolboxItemsPanels.Add(diagramToolboxItemsPanelVisualData);
                }
                catch (Exception)
                {
                    // The first failure along the path stops the loop, so the list can hold fewer
                    // entries than Categories.
                    break;
                }
            }
            return diagramToolboxVisualData;
        }

        #endregion //PUBLIC METHODS

        #region PROTECTED METHODS

        /// <summary>
        /// Returns an automation peer for the <see cref="XamDiagramToolbox"/>.
        /// </summary>
        /// <returns>An <see cref="AutomationPeer"/></returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Supplies the automation peer used by UI automation clients for this control.
            return new XamDiagramToolboxAutomationPeer(this);
        }
        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Removes every category listed in the last snapshot that is still in Categories. Nothing
        /// happens before the first snapshot exists.
        /// </summary>
        private void RemoveCustomCategoriesFromCategories()
        {
            if (_lastCustomCategories == null)
            {
                return;
            }

            foreach (var category in _lastCustomCategories)
            {
                // Removing from Categories raises Categories_CollectionChanged, which also takes
                // the category out of _customCategories if it is still there.
                if (this.Categories.Contains(category))
                {
                    this.Categories.Remove(category);
                }
            }
        }

        #endregion //PRIVATE METHODS

        #endregion //Methods

        #region Events

        #region CategoryAdding

        /// <summary>
        /// Occurs when the <see cref="DiagramToolboxCategory"/> is about to be added to <see cref="XamDiagramToolbox.Categories"/>.
        /// </summary>
        public event EventHandler<DiagramToolboxCategoryAddingEventArgs> CategoryAdding;

        /// <summary>
        /// Raises the <see cref="CategoryAdding"/> event.
        /// </summary>
        /// <param name="category">The category that is about to be added.</param>
        /// <returns>True if adding the category was cancelled; otherwise false.</returns>
        protected virtual bool OnCategoryAdding(DiagramToolboxCategory category)
        {
            // With no handlers attached, the addition is never cancelled.
            if (this.CategoryAdding != null)
            {
                DiagramToolboxCategoryAddingEventArgs args = new DiagramToolboxCategoryAddingEventArgs(category);
                this.CategoryAdding(this, args);

                // A handler sets Cancel on the shared args to veto; with several handlers, the
                // value left by the last one is returned.
                return args.Cancel;
            }

            return false;
        }
        #endregion //CategoryAdding

        #region CategoryAdded

        /// <summary>
        /// Occurs when the <see cref="DiagramToolboxCategory"/> has been added to <see cref="XamDiagramToolbox.Categories"/>.
        /// </summary>
        public event EventHandler<DiagramToolboxCategoryAddedEventArgs> CategoryAdded;

        /// <summary>
        /// Raises the <see cref="CategoryAdded"/> event.
        /// </summary>
        /// <param name="category">The category that has been added.</param>
        protected virtual void OnCategoryAdded(DiagramToolboxCategory category)
        {
            if (this.CategoryAdded != null)
            {
                // Raised once per category added; Categories_CollectionChanged calls this for each
                // new item.
                this.CategoryAdded(this, new DiagramToolboxCategoryAddedEventArgs(category));
            }
        }
        #endregion //CategoryAdded

        #region XamDiagramToolbox_Initialized
        private void XamDiagramToolbox_Initialized(object sender, EventArgs e)
        {
            // Skipped when a user-added category appeared first, or when Categories was set to
            // null.
            if (this.Categories != null && !_overridePredefinedCategories)
            {
                var basicShapes = this.PreloadedBasicShapesToolboxCategoryHeader();
                var connections = this.PreloadedConnectionsToolboxCategoryHeader();

                // Inserting at 0 and then 1 puts basic shapes first and connections second, ahead
                // of any categories already present. Their IsPredefined flag keeps these
                // insertions from setting _overridePredefinedCategories.
                this.Categories.Insert(0, basicShapes);
                this.Categories.Insert(1, connections);
            }
        }
        #endregion //XamDiagramToolbox_Initialized

        #region PreloadedBasicShapesToolboxCategoryHeader
        private DiagramToolboxCategory PreloadedBasicShapesToolboxCategoryHeader()
        {
            #region Declared variables
            // Builds a fresh category on each call, marked predefined and expanded; names and
            // titles come from XamDiagram's string resources.
            var basicShapes = new DiagramToolboxCategory { Name = XamDiagram.GetString("BasicShapesToolboxCategoryHeader"), IsExpanded = true, IsPredefined = true };

            // Each entry has two nodes: Content is a small preview, 30 to 40 wide by 30 high,
            // shown in the toolbox, and Item is the node dropped on the diagram. IsDefaultItem
            // makes the items panel measure the entry within its default size.
            var square = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("SquareToolboxShapeTitle"),
                Content = new DiagramNode { Width = 30, Height = 30, ShapeType = DiagramShapeType.Square },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Square
                },
                IsDefaultItem = true
            };

            var rectangle = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("RectangleToolboxShapeTitle"),
                Content = new DiagramNode { Width = 40, Height = 30, ShapeType = DiagramShapeType.Rectangle },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Rectangle
                },
                IsDefaultItem = true
            };

            var ellipse = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("EllipseToolboxShapeTitle"),
                Content = new DiagramNode { Width = 40, Height = 30, ShapeType = DiagramShapeType.Ellipse },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Ellipse
                },
                IsDefaultItem = true
            };

            var circle = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("CircleToolboxShapeTitle"),
                Content = new DiagramNode { Width = 30, Height = 30, ShapeType = DiagramShapeType.Circle },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Circle
                },
                IsDefaultItem = true
            };

            var roundedRectangle = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("RoundedRectangleToolboxShapeTitle"),
                Content = new DiagramNode { Width = 40, Height = 30, ShapeType = DiagramShapeType.RoundedRectangle },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.RoundedRectangle
                },
                IsDefaultItem = true
            };

            var triangle = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("TriangleToolboxShapeTitle"),
                Content = new DiagramNode { Width = 30, Height = 30, ShapeType = DiagramShapeType.Triangle },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Triangle
                },
                IsDefaultItem = true
            };

            var pentagon = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("PentagonToolboxShapeTitle"),
                Content = new DiagramNode { Width = 35, Height = 30, ShapeType = DiagramShapeType.Pentagon },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Pentagon
                },
                IsDefaultItem = true
            };

            var hexagon = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("HexagonToolboxShapeTitle"),
                Content = new DiagramNode { Width = 35, Height = 30, ShapeType = DiagramShapeType.Hexagon },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Hexagon
                },
                IsDefaultItem = true
            };

            var heptagon = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("HeptagonToolboxShapeTitle"),
                Content = new DiagramNode { Width = 30, Height = 30, ShapeType = DiagramShapeType.Heptagon },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Heptagon
                },
                IsDefaultItem = true
            };

            var octagon = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("OctagonToolboxShapeTitle"),
                Content = new DiagramNode { Width = 30, Height = 30, ShapeType = DiagramShapeType.Octagon },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Octagon
                },
                IsDefaultItem = true
            };

            var rightTriangle = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("RightTriangleToolboxShapeTitle"),
                Content = new DiagramNode { Width = 40, Height = 30, ShapeType = DiagramShapeType.RightTriangle },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.RightTriangle
                },
                IsDefaultItem = true
            };

            var rightMirroredTriangle = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("RightMirroredTriangleToolboxShapeTitle"),
                Content = new DiagramNode { Width = 40, Height = 30, ShapeType = DiagramShapeType.RightTriangleMirrored },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.RightTriangleMirrored
                },
                IsDefaultItem = true
            };

            var chevron = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("ChevronToolboxShapeTitle"),
                Content = new DiagramNode { Width = 30, Height = 30, ShapeType = DiagramShapeType.Chevron },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Chevron
                },
                IsDefaultItem = true
            };

            var cross = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("CrossToolboxShapeTitle"),
                Content = new DiagramNode { Width = 30, Height = 30, ShapeType = DiagramShapeType.Cross },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Cross
                },
                IsDefaultItem = true
            };

            var thinCross = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("ThinCrossToolboxShapeTitle"),
                Content = new DiagramNode { Width = 30, Height = 30, ShapeType = DiagramShapeType.ThinCross },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.ThinCross
                },
                IsDefaultItem = true
            };

            var rhombus = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("RhombusToolboxShapeTitle"),
                Content = new DiagramNode { Width = 40, Height = 30, ShapeType = DiagramShapeType.Rhombus },
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Rhombus
                },
                IsDefaultItem = true
            };

            // The label entry drops a transparent rectangle node without connection points that
            // uses the toolbox's Foreground as it is when Initialized runs. BeginEditOnDrop is set
            // so that its text can be edited right away. Its preview is a bold letter rather than
            // a node.
            var label = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("LabelToolboxShapeTitle"),
                Item = new DiagramNode
                {
                    ShapeType = DiagramShapeType.Rectangle,
                    Foreground = this.Foreground,
                    Fill = Brushes.Transparent,
                    Stroke = Brushes.Transparent,
                    ConnectionPoints = null,
                    Content = XamDiagram.GetString("LabelToolboxShapeTitle")
                },
                BeginEditOnDrop = true,
                Content = new TextBlock
                {
                    Text = "A",
                    FontWeight = FontWeights.SemiBold,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    FontSize = 16
                },
                IsDefaultItem = true
            };
            #endregion

            // The order of Add calls sets the order of Items; rectangle comes before square even
            // though square is declared first.
            basicShapes.Items.Add(rectangle);
            basicShapes.Items.Add(square);
            basicShapes.Items.Add(ellipse);
            basicShapes.Items.Add(circle);
            basicShapes.Items.Add(roundedRectangle);
            basicShapes.Items.Add(triangle);
            basicShapes.Items.Add(pentagon);
            basicShapes.Items.Add(hexagon);
            basicShapes.Items.Add(heptagon);
            basicShapes.Items.Add(octagon);
            basicShapes.Items.Add(rightTriangle);
            basicShapes.Items.Add(rightMirroredTriangle);
            basicShapes.Items.Add(chevron);
            basicShapes.Items.Add(cross);
            basicShapes.Items.Add(thinCross);
            basicShapes.Items.Add(rhombus);
            basicShapes.Items.Add(label);

            return basicShapes;
        }
        #endregion //PreloadedBasicShapesToolboxCategoryHeader

        #region PreloadedConnectionsToolboxCategoryHeader

        private DiagramToolboxCategory PreloadedConnectionsToolboxCategoryHeader()
        {
            #region Declared variables
            // Builds a fresh, expanded, predefined category holding the straight and right-angle
            // connection entries.
            var connections = new DiagramToolboxCategory { Name = XamDiagram.GetString("ConnectionsToolboxCategoryHeader"), IsExpanded = true, IsPredefined = true };

            // The preview connection spans 20 by 20 and is centred in its cell, while the dropped
            // connection spans 60 by 60 from the origin.
            var straight = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("StraightToolboxConnectionTitle"),
                Content = new DiagramConnection
                {
                    StartPosition = new Point(0, 0),
                    EndPosition = new Point(20, 20),
                    ConnectionType = DiagramConnectionType.Straight,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                },
                Item = new DiagramConnection
                {
                    StartPosition = new Point(0, 0),
                    EndPosition = new Point(60, 60),
                    ConnectionType = DiagramConnectionType.Straight
                },
                IsDefaultItem = true
            };

            var rightAngle = new DiagramToolboxItem
            {
                Title = XamDiagram.GetString("RightAngleToolboxConnectionTitle"),
                Content = new DiagramConnection
                {
                    StartPosition = new Point(0, 0),
                    EndPosition = new Point(20, 20),
                    ConnectionType = DiagramConnectionType.RightAngle,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                },
                Item = new DiagramConnection
                {
                    StartPosition = new Point(0, 0),
                    EndPosition = new Point(60, 60),
                    ConnectionType = DiagramConnectionType.RightAngle
                },
                IsDefaultItem = true
            };
            #endregion

            connections.Items.Add(straight);
            connections.Items.Add(rightAngle);

            return connections;
        }

        #endregion //PreloadedConnectionsToolboxCategoryHeader

        #region CustomCategories_CollectionChanged
        /// <summary>
        /// Mirrors CustomCategories edits into Categories and then refreshes the snapshot; a Move
        /// changes only the snapshot.
        /// </summary>
        private void CustomCategories_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
            {
                // New custom categories not yet in Categories are flagged IsCustom before being
                // appended, so they never set _overridePredefinedCategories.
                foreach (DiagramToolboxCategory item in e.NewItems)
                {
                    if (this.Categories != null && !this.Categories.Contains(item))
                    {
                        item.IsCustom = true;
                        this.Categories.Add(item);
                    }
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (DiagramToolboxCategory item in e.OldItems)
                {
                    // An old item is kept when the same category is also among the new items, as
                    // when an entry is replaced by itself. The removal raises
                    // Categories_CollectionChanged, but the item is already gone from
                    // _customCategories there, so nothing is removed twice.
                    if (this.Categories.Contains(item) && (e.NewItems == null || !e.NewItems.Contains(item)))
                    {
                        this.Categories.Remove(item);
                    }
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A Reset supplies no old items, so the snapshot taken before the clear decides
                // what to remove.
                this.RemoveCustomCategoriesFromCategories();
            }

            // The refresh must come after the branches above, because the Reset branch reads the
            // previous snapshot.
            _lastCustomCategories = _customCategories.ToArray();
        }
        #endregion //CustomCategories_CollectionChanged

        #region Categories_CollectionChanged
        /// <summary>
        /// Forwards the collection's pre-add notification to CategoryAdding. Cancel is only ever
        /// set to true here, never cleared, so a veto already set on the args stands.
        /// </summary>
        private void Categories_CollectionChanging(object sender, DiagramToolboxCategoryAddingEventArgs e)
        {
            if (this.OnCategoryAdding(e.Category))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Raises CategoryAdded for each added category and keeps CustomCategories in step when
        /// categories leave Categories.
        /// </summary>
        private void Categories_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (DiagramToolboxCategory item in e.NewItems)
                {
                    this.OnCategoryAdded(item);
                    // A category added directly, flagged neither custom nor predefined, sets the
                    // flag that suppresses the predefined categories if Initialized has not yet
                    // run.
                    if (!item.IsCustom && !item.IsPredefined)
                    {
                        _overridePredefinedCategories = true;
                    }
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (DiagramToolboxCategory item in e.OldItems)
                {
                    // Removing the category from CustomCategories raises
                    // CustomCategories_CollectionChanged. The item is no longer in Categories by
                    // then, so that handler removes nothing further.
                    if (_customCategories.Contains(item))
                    {
                        _customCategories.Remove(item);
                    }
                }
            }
        }

        #endregion //Categories_CollectionChanged

        #endregion //Events
    }
}
