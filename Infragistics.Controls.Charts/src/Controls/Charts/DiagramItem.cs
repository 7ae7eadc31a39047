using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.Controls.Charts.Util;
using Infragistics.Controls.Charts.VisualData;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Abstract base class for all diagram items.  Two derived classes exist:
	/// - <see cref="DiagramShape"/>
	/// - <see cref="DiagramEdge"/>
	/// </summary>
	[ContentProperty("Content")]
    public abstract class DiagramItem : Control, INotifyPropertyChanged, ISelectableObject
    {
        #region Management

		private Point? _mouseDownPoint;
		private bool forceExitEditMode;
		private ContentPresenter editPresenter;
		private ControlTemplate _editorErrorTemplate;
		#endregion // Management

		#region Constants

		private const bool DEFAULT_ALLOW_EDIT = true;
		private const bool DEFAULT_ALLOW_DELETE = true;
		private const bool DEFAULT_ALLOW_RESIZE = true;

		#endregion // Constants

		#region Constructor

		static DiagramItem()
		{
			FrameworkElement.NameProperty.OverrideMetadata(typeof(DiagramItem), new FrameworkPropertyMetadata(OnNamePropertyChanged));
		}
		#endregion // Constructor

		#region Properties

		#region Content

		private const string ContentPropertyName = "Content";
		/// <summary>
		/// Identifies the <see cref="Content"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ContentProperty =
			DependencyProperty.Register(ContentPropertyName, typeof(object),
			typeof(DiagramItem), new PropertyMetadata(OnContentChanged));

		/// <summary>
		/// Gets or sets the content of the diagram item.
		/// </summary>
		public object Content
		{
			get { return this.GetValue(ContentProperty); }
			set { this.SetValue(ContentProperty, value); }
		}

		/// <summary>
		/// Raised when the <see cref="Content"/> property of this item is changed.
		/// </summary>
		internal event EventHandler<EventArgs> ContentChanged;

		private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramItem)d).OnContentChanged(e.OldValue, e.NewValue);
		}
		/// <summary>
		/// Raises the <seealso cref="ContentChanged"/> event.
		/// </summary>
		protected virtual void OnContentChanged(object oldValue, object newValue)
		{
			if (null != this.ContentChanged)
				this.ContentChanged(this, EventArgs.Empty);

			this.OnPropertyChanged(ContentPropertyName);

			if (null != this.Diagram)
			{
				this.Diagram.AddUndoPropertyChange<DiagramItem, object>(this, ContentPropertyName, oldValue, newValue);
				this.Diagram.DiagramItemContentChanged(this, oldValue, newValue);
			}

			if (null != this.ContentPresenter)
			{
				this.ContentPresenter.Content = newValue;
			}
		}

		#endregion // Content

		#region DisplayTemplate
		private const string DisplayTemplatePropertyName = "DisplayTemplate";

		/// <summary>
		/// Identifies the <see cref="DisplayTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DisplayTemplateProperty =
			DependencyProperty.Register(DisplayTemplatePropertyName, typeof(DataTemplate),
			typeof(DiagramItem), new PropertyMetadata(OnDisplayTemplateChanged));

		/// <summary>
		/// Gets or sets the data template used to display the <see cref="Content"/>.
		/// </summary>
		public DataTemplate DisplayTemplate
		{
			get { return (DataTemplate)this.GetValue(DisplayTemplateProperty); }
			set { this.SetValue(DisplayTemplateProperty, value); }
		}

		private static void OnDisplayTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramItem)d).OnDisplayTemplateChanged((DataTemplate)e.OldValue, (DataTemplate)e.NewValue);
		}
		/// <summary>
		/// Raises the DependencyPropertyChanged event when the <see cref="DisplayTemplate"/> property is changed.
		/// </summary>
		protected virtual void OnDisplayTemplateChanged(DataTemplate oldValue, DataTemplate newValue)
		{
			if (null != this.ContentPresenter)
				this.ContentPresenter.ContentTemplate = ResolveContentTemplate();
			this.OnPropertyChanged(DisplayTemplatePropertyName);
		}
		#endregion // DisplayTemplate

		#region EditTemplate
		private const string EditTemplatePropertyName = "EditTemplate";

		/// <summary>
		/// Identifies the <see cref="EditTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EditTemplateProperty =
			DependencyProperty.Register(EditTemplatePropertyName, typeof(DataTemplate),
			typeof(DiagramItem), new PropertyMetadata(OnEditTemplateChanged));

		/// <summary>
		/// Gets or sets the data template used to edit the <see cref="Content"/>.
		/// </summary>
		public DataTemplate EditTemplate
		{
			get { return (DataTemplate)this.GetValue(EditTemplateProperty); }
			set { this.SetValue(EditTemplateProperty, value); }
		}

		private static void OnEditTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramItem)d).OnEditTemplateChanged((DataTemplate)e.OldValue, (DataTemplate)e.NewValue);
		}
		/// <summary>
		/// Raises the DependencyPropertyChanged event when the <see cref="EditTemplate"/> property is changed.
		/// </summary>
		protected virtual void OnEditTemplateChanged(DataTemplate oldValue, DataTemplate newValue)
		{
			this.OnPropertyChanged(EditTemplatePropertyName);
		}
		#endregion // EditTemplate

        #region StrokeDashArray

        internal const string StrokeDashArrayPropertyName = "StrokeDashArray";
        /// <summary>
        /// Identifies the <see cref="StrokeDashArray"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashArrayProperty =
            DependencyProperty.Register(StrokeDashArrayPropertyName, typeof(DoubleCollection),
            typeof(DiagramItem), new PropertyMetadata(StrokeDashArrayPropertyChanged));

        /// <summary>
        /// Gets or sets the dash style to use for the line of this diagram item.
        /// </summary>
        public DoubleCollection StrokeDashArray
        {
            get { return (DoubleCollection)this.GetValue(StrokeDashArrayProperty); }
            set { this.SetValue(StrokeDashArrayProperty, value); }
        }

        private static void StrokeDashArrayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DiagramItem diagramItem = (DiagramItem)d;

            if (null != diagramItem.ShapePath)
                diagramItem.ShapePath.StrokeDashArray = diagramItem.StrokeDashArray;

            diagramItem.OnPropertyChanged(StrokeDashArrayPropertyName);
            if (null != diagramItem.Diagram)
                diagramItem.Diagram.AddUndoPropertyChange<DiagramItem, DoubleCollection>(diagramItem, StrokeDashArrayPropertyName, (DoubleCollection)e.OldValue, (DoubleCollection)e.NewValue);
        }
        #endregion

        #region Fill

        private const string FillPropertyName = "Fill";
        /// <summary>
        /// Identifies the <see cref="Fill"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register(FillPropertyName, typeof(Brush),
            typeof(DiagramItem), new PropertyMetadata(OnFillChanged));

        /// <summary>
        /// Gets or sets the Brush that defines how the interior of this diagram item should be filled.
        /// </summary>
        public Brush Fill
        {
            get { return (Brush)this.GetValue(FillProperty); }
            set { this.SetValue(FillProperty, value); }
        }

        private static void OnFillChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DiagramItem)d).OnFillChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }

        /// <summary>
        /// Raises the OnFillChanged event when the <see cref="Fill"/> property is changed.
        /// </summary>
        protected virtual void OnFillChanged(Brush oldValue, Brush newValue)
        {
            if (null != this.ShapePath)
                this.ShapePath.Fill = newValue;

            this.OnPropertyChanged(FillPropertyName);

            if (null != this.Diagram)
                this.Diagram.AddUndoPropertyChange<DiagramItem, Brush>(this, FillPropertyName, oldValue, newValue);
        }

        #endregion //Fill

        #region Stroke

        internal const string StrokePropertyName = "Stroke";
        /// <summary>
        /// Identifies the <see cref="Stroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register(StrokePropertyName, typeof(Brush),
            typeof(DiagramItem), new PropertyMetadata(StrokePropertyChanged));

        /// <summary>
        /// Gets or sets the Brush that defines how the outside border line of this diagram item should be drawn.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)this.GetValue(StrokeProperty); }
            set { this.SetValue(StrokeProperty, value); }
        }

        private static void StrokePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DiagramItem diagramItem = (DiagramItem)d;
			diagramItem.UpdateVisualPresenter();

            if (null != diagramItem.ShapePath)
                diagramItem.ShapePath.Stroke = diagramItem.Stroke;

            diagramItem.OnPropertyChanged(StrokePropertyName);
            if (null != diagramItem.Diagram)
                diagramItem.Diagram.AddUndoPropertyChange<DiagramItem, Brush>(diagramItem, StrokePropertyName, (Brush)e.OldValue, (Brush)e.NewValue);
        }

        #endregion //Stroke

        #region StrokeThickness

        internal const string StrokeThicknessPropertyName = "StrokeThickness";
        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register(StrokeThicknessPropertyName, typeof(Double),
            typeof(DiagramItem), new PropertyMetadata(StrokeThicknessPropertyChanged));

        /// <summary>
        /// Gets or sets the thickness of the outside border line of this diagram item.
        /// </summary>
        public Double StrokeThickness
        {
            get { return (Double)this.GetValue(StrokeThicknessProperty); }
            set { this.SetValue(StrokeThicknessProperty, value); }
        }

        private static void StrokeThicknessPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DiagramItem diagramItem = (DiagramItem)d;
			diagramItem.UpdateVisualPresenter();

            if (null != diagramItem.ShapePath)
                diagramItem.ShapePath.StrokeThickness = diagramItem.StrokeThickness;
            diagramItem.OnPropertyChanged(StrokeThicknessPropertyName);
            if (null != diagramItem.Diagram)
                diagramItem.Diagram.AddUndoPropertyChange<DiagramItem, Double>(diagramItem, StrokeThicknessPropertyName, (Double)e.OldValue, (Double)e.NewValue);
        }

        #endregion //StrokeThickness

        #region IsInEditMode

        /// <summary>
        /// Gets whether this item is in an inline edit mode.
        /// </summary>
        public Boolean IsInEditMode
        {
            get
            {
                return null != this.Diagram && this.Equals(this.Diagram.EditedItem);
            }
        }

        #endregion //IsInEditMode

        #region Bounds

        private Rect _bounds;
        /// <summary>
        /// Gets or sets the Bounds of this item.
        /// </summary>
        public Rect Bounds
        {
            get { return _bounds; }
            protected internal set
            {
                Rect oldValue = _bounds;
                Rect newValue = _bounds = value;
                this.OnPropertyChanged("Bounds");
                this.OnBoundsChanged(oldValue, newValue);
            }
        }

        /// <summary>
        /// Called when the <see cref="Bounds"/> property is changed.
        /// </summary>
        protected virtual void OnBoundsChanged(Rect oldValue, Rect newValue)
        {
			this.UpdateVisualPresenter();
            if (null == this.BoundIndexes)
                return;

            this.UpdateBoundsValues(oldValue, newValue);

            this.UpdateVirtualizedContent();

            if (this.IsSelected)
                this.Diagram.RepositionOptionsPane();
        }

        #endregion //Bounds

        #region IsInView

        private const string IsInViewPropertyName = "IsInView";
        private static readonly DependencyPropertyKey IsInViewPropertyKey = DependencyProperty.RegisterReadOnly(
            IsInViewPropertyName,
            typeof(bool),
            typeof(DiagramItem),
            new PropertyMetadata(false)
            );

        /// <summary>
        /// Identifies the <see cref="IsInView"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInViewProperty = IsInViewPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets whether this item is currently in the view bounds or not.
        /// </summary>
        /// <seealso cref="IsInViewProperty"/>
        public bool IsInView
        {
            get { return (bool)this.GetValue(IsInViewProperty); }
			internal set { this.SetValue(IsInViewPropertyKey, value); }
        }
        #endregion // IsInView

        #region Diagram

        private XamDiagram _diagram;
        /// <summary>
        /// Gets the <see cref="XamDiagram"/> that contains this item.
        /// </summary>
        public XamDiagram Diagram
        {
            get { return _diagram; }
			internal set
			{
				XamDiagram oldValue = _diagram;
				_diagram = value;
				this.OnDiagramChanged(oldValue, _diagram);
			}
        }

		/// <summary>
		/// Called when the <see cref="Diagram"/> property is changed.
		/// </summary>
		protected virtual void OnDiagramChanged(XamDiagram oldValue, XamDiagram newValue)
		{
			if (this.IsSelected)
				this.Diagram.SelectDiagramItem(this, true);
		}

        #endregion // Diagram

        #region ZIndex

        private const string ZIndexPropertyName = "ZIndex";
        /// <summary>
        /// Identifies the <see cref="ZIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ZIndexProperty =
            DependencyProperty.Register(ZIndexPropertyName, typeof(int),
            typeof(DiagramItem), new PropertyMetadata(0, OnZIndexChanged));

        /// <summary>
        /// Gets or sets the Z-order index for this item.
        /// </summary>
        public int ZIndex
        {
            get { return (int)this.GetValue(ZIndexProperty); }
            set { this.SetValue(ZIndexProperty, value); }
        }

        private static void OnZIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DiagramItem)d).OnZIndexChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Raises the OnZIndexChangedEvent when the <see cref="ZIndex"/> property is changed.
        /// </summary>
        protected virtual void OnZIndexChanged(int oldValue, int newValue)
        {
            if (!object.Equals(oldValue, newValue))
            {
                this.OnPropertyChanged(ZIndexPropertyName);

                if (null != this.Diagram)
                {
                    this.Diagram.UpdateZIndex(this);
                    this.Diagram.AddUndoPropertyChange<DiagramItem, int>(this, ZIndexPropertyName, oldValue, newValue);
                }
            }
        }
        #endregion // ZIndex

		#region AllowEdit

		private const string AllowEditName = "AllowEdit";
		/// <summary>
		/// Identifies the <see cref="AllowEdit"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AllowEditProperty =
			DependencyProperty.Register(AllowEditName, typeof(bool?),
			typeof(DiagramItem), new PropertyMetadata(null, OnAllowEditChanged));

		/// <summary>
		/// Gets or sets whether this item can have it's content edited.  The value defaults to <see langword="null"/> to indicate that the containing diagram will determine whether the content can be edited.
		/// </summary>
		public bool? AllowEdit
		{
			get { return (bool?)this.GetValue(AllowEditProperty); }
			set { this.SetValue(AllowEditProperty, value); }
		}

		private static void OnAllowEditChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramItem)d).OnAllowEditChanged((bool?)e.OldValue, (bool?)e.NewValue);
		}

		/// <summary>
		/// Raises the PropertyChanged event when the <see cref="AllowEdit"/> property is changed.
		/// </summary>
        protected virtual void OnAllowEditChanged(bool? oldValue, bool? newValue)
		{
            if (oldValue != newValue)
            {
                this.OnPropertyChanged(AllowEditName);

			    this.EndEditIfNecessary();
            }
		}
		#endregion // AllowEdit

		#region AllowDelete

		private const string AllowDeleteName = "AllowDelete";
		/// <summary>
		/// Identifies the <see cref="AllowDelete"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AllowDeleteProperty =
			DependencyProperty.Register(AllowDeleteName, typeof(bool?),
			typeof(DiagramItem), new PropertyMetadata(null, OnAllowDeleteChanged));

		/// <summary>
		/// Gets or sets whether this item can be deleted.  The value defaults to <see langword="null"/> to indicate that the containing diagram will determine whether the item can be deleted.
		/// </summary>
		public bool? AllowDelete
		{
			get { return (bool?)this.GetValue(AllowDeleteProperty); }
			set { this.SetValue(AllowDeleteProperty, value); }
		}

		private static void OnAllowDeleteChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramItem)d).OnAllowDeleteChanged((bool?)e.OldValue, (bool?)e.NewValue);
		}
		/// <summary>
		/// Raises the PropertyChanged event when the <see cref="AllowDelete"/> property is changed.
		/// </summary>
		protected virtual void OnAllowDeleteChanged(bool? oldValue, bool? newValue)
		{
			if (oldValue != newValue)
				this.OnPropertyChanged(AllowDeleteName);
		}
		#endregion // AllowDelete

		#region AllowResize

		private const string AllowResizeName = "AllowResize";
		/// <summary>
		/// Identifies the <see cref="AllowResize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AllowResizeProperty =
			DependencyProperty.Register(AllowResizeName, typeof(bool?),
			typeof(DiagramItem), new PropertyMetadata(null, OnAllowResize));

		/// <summary>
		/// Gets or sets whether this item can be resized.  The value defaults to <see langword="null"/> to indicate that the containing diagram will determine whether the item can be resized.
		/// </summary>
		public bool? AllowResize
		{
			get { return (bool?)this.GetValue(AllowResizeProperty); }
			set { this.SetValue(AllowResizeProperty, value); }
		}

		private static void OnAllowResize(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramItem)d).OnAllowResizeChanged((bool?)e.OldValue, (bool?)e.NewValue);
		}

		/// <summary>
		/// Raises the PropertyChanged event when the <see cref="AllowResize"/> property is changed.
		/// </summary>
		protected virtual void OnAllowResizeChanged(bool? oldValue, bool? newValue)
		{
			if (oldValue != newValue)
			{
				this.OnPropertyChanged(AllowResizeName);

				if (null != this.Diagram)
					this.Diagram.UpdateHandles();
			}
		}
		#endregion // AllowResize

        #region DragDropData

        private const string DragDropDataPropertyName = "DragDropData";
        private static readonly DependencyProperty DragDropDataProperty =
            DependencyProperty.Register(DragDropDataPropertyName, typeof(object),
            typeof(DiagramItem));

        /// <summary>
        /// Gets or sets the data associated with this item during drag and drop operations.
        /// </summary>
        public object DragDropData
        {
            get { return this.GetValue(DragDropDataProperty); }
            set { this.SetValue(DragDropDataProperty, value); }
        }
        #endregion // DragDropData

        #region ContentPresenter

        /// <summary>
        /// Gets or sets the <see cref="DiagramItemContentPresenter"/> element to use for displaying this item's content.
        /// </summary>
        protected DiagramItemContentPresenter ContentPresenter { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="Panel"/> which holds the editing controls.
		/// </summary>
		protected Panel EditPanel { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="Panel"/> that holds the content.
		/// </summary>
		protected Panel ContentPanel { get; set; }
		#endregion // ContentPresenter

        #region ShapePath

        internal System.Windows.Shapes.Path ShapePath { get; set; }
        #endregion // ShapePath

        #region BoundIndexes

        internal BoundIndexes BoundIndexes { get; set; }
        #endregion // BoundIndexes

        #region BoundsWithContent

        /// <summary>
        /// Gets the actual rect of this item including any content that it may contain.
        /// </summary>
        protected internal Rect BoundsWithContent { get; set; }
        #endregion // BoundsWithContent

		#region IsItemsSourceGenerated

		internal bool IsItemsSourceGenerated { get; set; }
		#endregion // IsItemsSourceGenerated

        #region HasDataItem

        internal bool HasDataItem { get; set; }
        #endregion // HasDataItem

        #region AllowEditResolved

        internal bool AllowEditResolved
        {
            get
            {
				if (this.AllowEdit.HasValue)
					return this.AllowEdit.Value;

				return null == this.Diagram || this.Diagram.AllowEdit;
            }
        }
        #endregion // AllowEditResolved

        #region AllowDeleteResolved

        internal bool AllowDeleteResolved
        {
            get
            {
				if (this.AllowDelete.HasValue)
					return this.AllowDelete.Value;

				return null == this.Diagram || this.Diagram.AllowDelete;
            }
        }
        #endregion // AllowDeleteResolved

        #region AllowResizeResolved

        internal bool AllowResizeResolved
        {
            get
            {
				if (this.AllowResize.HasValue)
					return this.AllowResize.Value;

				return null == this.Diagram || this.Diagram.AllowResize;
            }
        }
        #endregion // AllowResizeResolved

		#region EditPresenter

		private ContentPresenter EditPresenter
		{
			get
			{
				if (null == this.editPresenter)
				{
					this.editPresenter = new ContentPresenter();
					this.editPresenter.Loaded += EditPresenter_Loaded;
				}

				return this.editPresenter;
			}
		}
		#endregion // EditPresenter

		#region EditTextbox

		internal AdvancedFocusTextBox AdvancedTextBox { get; set; }
		#endregion // EditTextbox

		#endregion // Properties

		#region Methods

		#region Public

		#region BeginEdit

		/// <summary>
		/// Switches this item to an inline edit mode.
		/// </summary>
		/// <returns><see langword="true"/> if the item was able to successfully begin edit mode, otherwise <see langword="false"/>.</returns>
		public virtual bool BeginEdit()
		{
			if (null == this.Diagram || this.IsInEditMode || null != this.Diagram.EditedItem)
				return false;

			if (null == this.EditTemplate && !(this.Content is string) && null != this.Content)
				return false;

			if (!this.AllowEditResolved)
				return false;

			DiagramEditModeEnteringEventArgs beginEditArgs = new DiagramEditModeEnteringEventArgs(this);
			this.Diagram.RaiseEditModeEntering(beginEditArgs);
			if (beginEditArgs.Cancel)
				return false;

			if (null == EditTemplate)
			{
				// Without an EditTemplate the Content is a string (or null), so the default edit controls are used.
				this.CreateEditControls();
			}
			else
			{
				if( null != this.Content && this.Content is UIElement)
				{
					//We need to remove the Content from the diagramitemcontentpresent otherwise it will complain that the control already has a parent when trying to edit it.  This works because we already grab a reference to the content above and it will be re-added later.
					this.ContentPresenter.Content = null;
				}
				
				// It is necessary to trigger an update of the template in different scenarios where the template is
				// changed while edit mode is active.
				this.EditPresenter.Content = this.Content;
				this.EditPresenter.ContentTemplate = null;
				this.EditPresenter.ContentTemplate = this.EditTemplate;

				this.EditPanel.Children.Add(this.EditPresenter);
			}

			InitializeEditPresenter();

			Mouse.OverrideCursor = null;

			this.ContentPanel.Visibility = Visibility.Collapsed;
			this.EditPanel.Visibility = Visibility.Visible;


			if (this.Diagram.ConnectionPointsDisplayMode == ConnectionPointsDisplayMode.Automatic)
				this.HideConnectionPointPresenters();

			DiagramEditModeEnteredEventArgs beginEditedArgs = new DiagramEditModeEnteredEventArgs(this);
			this.Diagram.RaiseEditModeEntered(beginEditedArgs);

			return true;
		}


        /// <summary>
        /// Hides all connection point presenters.
        /// </summary>
        protected internal virtual void HideConnectionPointPresenters() { }

        /// <summary>
        /// Makes all connection point presenters visible.
        /// </summary>
        protected internal virtual void ShowConnectionPointPresenters() { }

        /// <summary>
        /// Updates the connection point presenters.
        /// </summary>
        protected internal virtual void UpdateConnectionPointPresenters() { }

        internal abstract void CreateEditControls();

		private void InitializeEditPresenter()
		{
			// Ensure only one item is in edit mode at a time
			if (null != Diagram.EditedItem)
				Diagram.EditedItem.EndEdit();

			Diagram.EditedItem = this;

			HandlesManager.RemoveAllHandles(this.Diagram.View.HandlesLayer);
		}
		#endregion // BeginEdit

		#region Clone

		/// <summary>
		/// Clones the diagram item.
		/// </summary>
		/// <seealso cref="DiagramShape.Clone()"/>
		/// <seealso cref="DiagramEdge.Clone()"/>
		public abstract DiagramItem Clone();

		/// <summary>
		/// Clones the diagram item.
		/// </summary>
		/// <param name="cloneContent"></param>
        /// <seealso cref="DiagramShape.Clone(Boolean)"/>
        /// <seealso cref="DiagramEdge.Clone(Boolean)"/>
		public abstract DiagramItem Clone(Boolean cloneContent);
		#endregion // Clone

		#region EndEdit

		/// <summary>
		/// Stops the inline edit mode.
		/// </summary>
		public virtual void EndEdit()
		{
			if (null != this.Diagram && false == this.forceExitEditMode)
			{
				DiagramEditModeExitingEventArgs endingEditArgs = new DiagramEditModeExitingEventArgs(this);
				this.Diagram.RaiseEditModeExiting(endingEditArgs);
				if (endingEditArgs.Cancel)
					return;
			}

			this.EditPanel.Children.Clear();

			if (null != this.AdvancedTextBox)
			{
				this.Content = this.AdvancedTextBox.Text;
				this.AdvancedTextBox = null;
			}

			if (null != this.Content && this.Content is UIElement)
			{
			    this.ContentPresenter.Content = this.Content;
			}

			this.EditPanel.Visibility = Visibility.Collapsed;
			this.ContentPanel.Visibility = Visibility.Visible;



			if (null == this.Diagram)
				return;

			this.UpdateResizeHandles();

			if (this.IsInEditMode)
			{
				this.Diagram.EditedItem = null;
				this.Diagram.Focus();
				VisualStateManager.GoToState(this, "Normal", false);

				if (Diagram.ConnectionPointsDisplayMode == ConnectionPointsDisplayMode.Automatic)
					this.ShowConnectionPointPresenters();
			}

			DiagramEditModeExitedEventArgs endedEditArgs = new DiagramEditModeExitedEventArgs(this);
			this.Diagram.RaiseEditModeExited(endedEditArgs);
		}

		internal virtual void UpdateResizeHandles() { }
		#endregion // EndEdit

		#region EndEditIfNecessary

		internal void EndEditIfNecessary()
		{
			if (!this.AllowEditResolved && this.IsInEditMode)
			{
				try
				{
					this.forceExitEditMode = true;
					this.EndEdit();
				}
				finally
				{
					this.forceExitEditMode = false;
				}
			}
		}
		#endregion // EndEditIfNecessary

		#region OnItemAddingCancelled

		internal virtual void OnItemAddingCancelled() { }
		#endregion // OnItemAddingCancelled

        #region ExportViewShapes

        /// <summary>
        /// Exports the visual data of this item.
        /// </summary>
        /// <returns></returns>
        public virtual DiagramItemVisualData ExportViewShapes()
		{
			DiagramItemVisualData result = new DiagramItemVisualData();
			result.Content = Content;
			result.ActualFill = AppearanceHelper.FromBrush(Fill);
			result.ActualFontBrush = AppearanceHelper.FromBrush(Foreground);
			result.ActualFontFamily = null != this.FontFamily ? new FontFamily(this.FontFamily.ToString()) : null;
			result.ActualFontSize = this.FontSize;
			result.ActualFontStyle = this.FontStyle;
			result.ActualFontWeight = this.FontWeight;
			result.ActualStroke = AppearanceHelper.FromBrush(this.Stroke);
			result.ActualStrokeThickness = StrokeThickness;
            result.Width = ActualWidth;
            result.Height = ActualHeight;

            if (this.StrokeDashArray != null)
            {
                result.ActualStrokeDashArray = new List<Double>(StrokeDashArray);
            }

			result.ActualOpacity = this.Opacity;

			result.ZIndex = this.ZIndex;

			PrimitiveAppearanceData appearance = new PrimitiveAppearanceData();

			if (this.IsInView)
			{
				if (null != this.ShapePath)
				{
					appearance.Fill = AppearanceHelper.FromBrush(this.ShapePath.Fill);
					appearance.Stroke = AppearanceHelper.FromBrush(this.ShapePath.Stroke);
					appearance.StrokeThickness = this.ShapePath.StrokeThickness;
					appearance.Opacity = this.ShapePath.Opacity;
					result.StrokeDashArray = this.ShapePath.StrokeDashArray != null ? new List<Double>(this.ShapePath.StrokeDashArray) : null;
				}

				result.FontBrush = AppearanceHelper.FromBrush(this.Foreground);
				result.FontFamily = new FontFamily(this.FontFamily.ToString());
				result.FontSize = this.FontSize;
				result.FontStyle = this.FontStyle;
				result.FontWeight = this.FontWeight;
			}
			result.IsVisible = this.Visibility == System.Windows.Visibility.Visible;
			result.IsAttached = this.IsInView;
			result.Appearance = appearance;

			return result;
		}
		#endregion // ExportViewShapes

		#region InitiateDrag
		/// <summary>
		/// Called when a mouse-drag operation is initiated that may result in 
		/// dragging these item(s) on the parent or starting the process to create a new connection.
		/// </summary>
		/// <param name="mouseDownPoint">The point where the initiation occurred, in the coordinate space of the item.</param>
		/// <returns></returns>
		protected virtual bool InitiateDrag(Point mouseDownPoint)
		{
			return null != this.Diagram &&
				this.Diagram.EditHelper.BeginDrag(this, mouseDownPoint, (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control, false, 0, 0);
		}
		#endregion  // InitiateDrag

		#region Move

		/// <summary>
		/// Moves the item by the specified offset.
		/// </summary>
		public abstract void Move(Double offsetX, Double offsetY);
		#endregion // Move

		#region Resize
		internal abstract void Resize(Double offset, EdgeType handlePosition);
		#endregion // Resize

		#region Unregister

		internal abstract void Unregister();

		#endregion // Unregister

		#endregion // Public

		#region Protected

		#region OnIsSelectedChanged

		/// <summary>
		/// Called when the <see cref="IsSelected"/> property changes.
		/// </summary>
		protected virtual void OnIsSelectedChanged(bool oldValue, bool newValue)
		{
			if (!this._isSetFromCollection && oldValue != newValue && this.Diagram != null)
			{
				if (newValue)
					this.Diagram.SelectDiagramItem(this, true);
				else
					this.Diagram.UnselectDiagramItem(this);
			}
		}
		#endregion // OnIsSelectedChanged

		#region CloneDiagramItemProperties

		/// <summary>
		/// Copies the locally set properties and the content of the source item to the target item.
		/// </summary>
		protected internal static void CloneDiagramItemProperties(DiagramItem source, DiagramItem target)
		{
			CloneDiagramItemProperties(source, target, true);
		}

		/// <summary>
		/// Copies the locally set properties of the source item to the target item, optionally with the content.
		/// </summary>
		protected internal static void CloneDiagramItemProperties(DiagramItem source, DiagramItem target, Boolean cloneContent)
		{
			CloneBaseDiagramItemProperties(source, target);
			CloneDiagramItemContent(source, target, cloneContent);
		}
		#endregion // CloneDiagramItemProperties

		#endregion // Protected

		#region Private

		#region CloneDependencyProperty
		/// <summary>
		/// Copies the value of the property from the source to the target if it was set locally.
		/// </summary>
		protected internal static void CloneDependencyProperty(DependencyObject source, DependencyObject target, DependencyProperty property)
		{
			DependencyPropertyValueSource dpValueSource = DependencyPropertyHelper.GetValueSource(source, property);
			if (BaseValueSource.Local == dpValueSource.BaseValueSource)
			{
				object value = source.GetValue(property);
				target.SetValue(property, value);
			}
		}
		#endregion // CloneDependencyProperty

        #region UpdateVirtualizedContent

        private void UpdateVirtualizedContent()
        {
            if (null == this.Diagram)
                return;

            if (Bounds.IntersectsWith(Diagram.WindowRect))
            {
                this.Diagram.DevirtualizeItem(this);
            }
            else
            {
                this.Diagram.VirtualizeItem(this);
            }
        }
        #endregion //UpdateVirtualizedContent

        #region UpdateBoundsValues

        private void UpdateBoundsValues(Rect oldRect, Rect newRect)
        {
            if (null == this.Diagram)
                return;

            BoundsManager manager = this.Diagram.BoundsManager;
            if (null == manager)
                return;

            if (oldRect.Top != newRect.Top)
                manager.UpdateBoundsValue(this.BoundIndexes.Top, newRect.Top, EdgeType.Top);
            if (oldRect.Left != newRect.Left)
                manager.UpdateBoundsValue(this.BoundIndexes.Left, newRect.Left, EdgeType.Left);
            if (oldRect.Bottom != newRect.Bottom)
                manager.UpdateBoundsValue(this.BoundIndexes.Bottom, newRect.Bottom, EdgeType.Bottom);
            if (oldRect.Right != newRect.Right)
                manager.UpdateBoundsValue(this.BoundIndexes.Right, newRect.Right, EdgeType.Right);

            this.Diagram.RecalculateWorldRect();
        }
        #endregion //UpdateBoundsValues

		#region CloneBaseDiagramItemProperties
		private static void CloneBaseDiagramItemProperties(DiagramItem source, DiagramItem target)
		{
			CloneDependencyProperty(source, target, DiagramItem.FillProperty);
			CloneDependencyProperty(source, target, DiagramItem.StrokeProperty);
			CloneDependencyProperty(source, target, DiagramItem.StrokeThicknessProperty);
			CloneDependencyProperty(source, target, DiagramItem.StrokeDashArrayProperty);
			CloneDependencyProperty(source, target, DiagramItem.FontFamilyProperty);
			CloneDependencyProperty(source, target, DiagramItem.FontSizeProperty);
			CloneDependencyProperty(source, target, DiagramItem.FontStyleProperty);
			CloneDependencyProperty(source, target, DiagramItem.FontWeightProperty);
			CloneDependencyProperty(source, target, DiagramItem.OpacityProperty);
			CloneDependencyProperty(source, target, DiagramItem.ForegroundProperty);
			CloneDependencyProperty(source, target, DiagramItem.DisplayTemplateProperty);
			CloneDependencyProperty(source, target, DiagramItem.EditTemplateProperty);
            CloneDependencyProperty(source, target, DiagramItem.StyleProperty);
			CloneDependencyProperty(source, target, DiagramItem.AllowEditProperty);
			CloneDependencyProperty(source, target, DiagramItem.AllowDeleteProperty);
			CloneDependencyProperty(source, target, DiagramItem.AllowResizeProperty);
			CloneDependencyProperty(source, target, DiagramItem.DragDropDataProperty);
		}
		#endregion // CloneBaseDiagramItemProperties

		#region CloneDiagramItemContent
		private static void CloneDiagramItemContent(DiagramItem source, DiagramItem target, Boolean cloneContent)
		{
			if (null == source.Content)
				return;

			if (cloneContent == true)
			{
				if (source.Content is string || source.Content is ValueType)
				{
					target.Content = source.Content;
				}
				else if (source.Content is UIElement)
				{
					CloneContentUsingXamlWriter(source, target);
				}
				else
					CloneContentUsingReflection(source, target);
			}
		}

		private static void CloneContentUsingXamlWriter(DiagramItem source, DiagramItem target)
		{
			try
			{
				string xaml = XamlWriter.Save(source.Content);
				StringReader stringReader = new System.IO.StringReader(xaml);
				using (XmlReader reader = XmlReader.Create(stringReader))
				{
					target.Content = XamlReader.Load(reader);
				}
			}
			catch (Exception)
			{
				// The content can't be cloned; the target keeps its content.
			}
		}
		private static void CloneContentUsingReflection(DiagramItem source, DiagramItem target)
		{
			//this code performs a deep copy on the Content object using reflection to look at all properties and fields including nested ones.
			target.Content = DeepCopy(source.Content);
		}

		private static Object DeepCopy(Object obj)
		{
			if (obj == null)
				return null;

			if (obj is Freezable)
				return DeepCopyFreezable(obj);

			Type type = obj.GetType();

			if (type.IsValueType || type == typeof(string))
			{
				return obj;
			}
			else if (type.IsArray)
			{
				return DeepCopyArray(type, obj);
			}
			else if (type.IsClass && !type.IsGenericType)
			{
				return DeepCopyObject(type, obj);
			}

			return null;
		}

		private static Object DeepCopyArray(Type type, Object obj)
		{
			var array = obj as Array;

			try
			{
				Type elementType = type.GetElementType();
				if (elementType != null && array != null)
				{
					var copied = Array.CreateInstance(elementType, array.Length);
					for (int i = 0; i < array.Length; i++)
					{
						copied.SetValue(DeepCopy(array.GetValue(i)), i);
					}
					return Convert.ChangeType(copied, obj.GetType());
				}
			}
			catch (Exception)
			{
			}

			return null;
		}

		private static Object DeepCopyObject(Type type, Object obj)
		{
			try
			{
				object objectCopy = Activator.CreateInstance(obj.GetType());
				FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				foreach (FieldInfo field in fields)
				{
					Object fieldValue = field.GetValue(obj);

					if (fieldValue != null)
						field.SetValue(objectCopy, DeepCopy(fieldValue));
				}
				return objectCopy;
			}
			catch (Exception)
			{
			}

			return null;
		}

		private static Object DeepCopyFreezable(Object obj)
		{
			return ((Freezable)obj).Clone();
		}
		#endregion // CloneDiagramItemContent

		#region EditPresenter_Loaded

		private void EditPresenter_Loaded(object sender, RoutedEventArgs e)
		{
			ContentPresenter contentPresenter = (ContentPresenter)sender;
			AdvancedFocusTextBox textBox = FindTextboxChild(contentPresenter);

			if (null != textBox)
			{
				textBox.Focus();
				// set custom templates for editing modes to enable validation errors display if diagram data source supports errors
				if (Diagram.SupportDataErrorInfo && textBox.Style == null)
				{
					if (_editorErrorTemplate == null)
						_editorErrorTemplate = Diagram.TryFindResource("EditorErrorTemplate") as ControlTemplate;
					if (_editorErrorTemplate != null)
						textBox.SetValue(Validation.ErrorTemplateProperty, _editorErrorTemplate);
				}
			}
			else
			{
				contentPresenter.Focus();
			}
		}

		private AdvancedFocusTextBox FindTextboxChild(DependencyObject parent)
		{
			AdvancedFocusTextBox textBox = null;
			if (null != parent)
			{
				for (Int32 i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
				{
					DependencyObject child = VisualTreeHelper.GetChild(parent, i);
					textBox = child as AdvancedFocusTextBox;

					if (null == textBox)
						textBox = FindTextboxChild(child);

					if (null != textBox)
						break;
				}
			}

			return textBox;
		}
		#endregion // EditPresenter_Loaded

		#region ResolveContentTemplate

		/// <summary>
		/// Returns the resolved content template that should be applied to the ContentPresenter.
		/// </summary>
		protected virtual DataTemplate ResolveContentTemplate()
		{
			//if the DisplayTemplate doesn't come from the default style, return it
			if (DependencyPropertyHelper.GetValueSource(this, DisplayTemplateProperty).BaseValueSource != BaseValueSource.DefaultStyle)
				return this.DisplayTemplate;

			// Try to find a matching content template for the content based on type
			if (null != this.ContentPresenter)
			{
				DataTemplate match = this.ContentPresenter.GetDataTypeTemplate();

				if (null != match)
					return match;
			}

			if (this.Content is UIElement)
				return null;

			// Default to the display template.
			return this.DisplayTemplate;
		}
		#endregion // ResolveContentTemplate

		#region OnNameChanged

		private static void OnNamePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramItem)d).OnNameChanged((string)e.OldValue, (string)e.NewValue);
		}

		/// <summary>
		/// Called when the Name property is changed.
		/// </summary>
		protected virtual void OnNameChanged(string oldValue, string newValue)
		{
		}
		#endregion // OnNameChanged

		#region InitializeShapePath
		/// <summary>
		/// Syncs the dependency properties of this item's content with the child shape element.
		/// </summary>
		protected virtual void InitializeShapePath()
		{
			this.ShapePath.Fill = this.Fill;
			this.ShapePath.Stroke = this.Stroke;
			this.ShapePath.StrokeThickness = this.StrokeThickness;
			this.ShapePath.StrokeDashArray = this.StrokeDashArray;
		}
		#endregion // InitializeShapePath

		#region Explicit Interface members

		#region ISelectableObject

		#region IsSelected Dependency property

		private const string IsSelectedPropertyName = "IsSelected";
		/// <summary>
		/// Identifies the <see cref="IsSelected"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSelectedProperty =
			DependencyProperty.Register(IsSelectedPropertyName, typeof(bool),
			typeof(DiagramItem), new PropertyMetadata(OnIsSelectedChanged));

		/// <summary>
		/// Gets or sets whether this item is selected.
		/// </summary>
		public bool IsSelected
		{
			get { return (bool)this.GetValue(IsSelectedProperty); }
			set { this.SetValue(IsSelectedProperty, value); }
		}

		private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DiagramItem)d).OnIsSelectedChanged((bool)e.OldValue, (bool)e.NewValue);
		}

		private bool _isSetFromCollection;

		void ISelectableObject.SetSelected(bool isSelected)
		{
			this._isSetFromCollection = true;
			this.IsSelected = isSelected;
			this._isSetFromCollection = false;
		}

		#endregion // IsSelected Dependency property

		#endregion // ISelectableObject

		#endregion // Explicit Interface members

		#region OnKeyDown

		/// <summary>
		/// Called before the KeyDown event occurs.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
            if (e.Key == Key.Return && this.IsKeyboardFocused && null != this.Diagram)
                this.Diagram.SelectDiagramItem(this, false);

            base.OnKeyDown(e);
		}
		#endregion // OnKeyDown

		#region OnMouseDoubleClick

		/// <summary>
		/// Called before the MouseDoubleClick event occurs.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
		{
			this.BeginEdit();
			e.Handled = true;
			base.OnMouseDoubleClick(e);
		}
		#endregion // OnMouseDoubleClick

		#region OnMouseLeftButtonDown

		/// <summary>
		/// Called before the MouseLeftButtonDown event occurs.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			this._mouseDownPoint = e.GetPosition(this);

			// Bindings to this object indicate it may not exist so don't cause exceptions to be ignored just don't capture the mouse
			if (!CaptureMouse())
			{
				// Don't assume we can get a released mouse up
				_mouseDownPoint = null;
			}
			
			if (null != _diagram)
			{
				if (null != this.Diagram.EditedItem)
					this.Diagram.EditedItem.EndEdit();

				_diagram.Focus();
			}
			e.Handled = true;
			base.OnMouseLeftButtonDown(e);
		}
		#endregion // OnMouseLeftButtonDown

		#region OnMouseMove

		/// <summary>
		/// Called before the MouseMouse event occurs.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (null != _mouseDownPoint)
			{
				Point location = e.GetPosition(this);

				Point mouseDownPoint = this._mouseDownPoint.Value;
				
				this.ReleaseMouseCapture();

				this.InitiateDrag(mouseDownPoint);

				e.Handled = true;
			}
		}
		#endregion // OnMouseMove

		#region OnMouseLeftButtonUp

		/// <summary>
		/// Called before the MouseLeftButtonUp event occurs.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			// Allow the diagram to check if the item should be selected
			if (null != _mouseDownPoint && this.IsEnabled && null != this.Diagram && SelectionMode.None != this.Diagram.SelectionMode)
				this.Diagram.SelectDiagramItem(this, false);

			EndMouseCapture();

			e.Handled = true;
			base.OnMouseLeftButtonUp(e);
		}
		#endregion // OnMouseLeftButtonUp

		#region OnLostMouseCapture

		/// <summary>
		/// Called before the LostMouseCapture event occurs.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnLostMouseCapture(MouseEventArgs e)
		{
			base.OnLostMouseCapture(e);

			this._mouseDownPoint = null;
		}
		#endregion // OnLostMouseCapture

		#region EndMouseCapture
		private void EndMouseCapture()
		{
			if (null != this._mouseDownPoint)
				this.ReleaseMouseCapture();
		}
		#endregion // EndMouseCapture

		#endregion // Private

        #region Visual Presenter
        internal virtual void UpdateVisualPresenter()
        {
            this.VisualPresenter.DrawingVisual = GetDrawingVisual();
        }

        internal virtual DrawingVisual GetDrawingVisual()
        {
            return null;
        }

        #region DrawingVisualPresenter
        internal DrawingVisualPresenter VisualPresenter
        {
            get
            {
                if (this._visualPresenter == null)
                {
                    this._visualPresenter = new DrawingVisualPresenter();
                }

                return this._visualPresenter;
            }
        }

        private DrawingVisualPresenter _visualPresenter;
        #endregion
        #endregion

        #endregion // Methods

        #region INotifyPropertyChanged Members
        /// <summary>
        /// When implemented in a derived class, raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">A <see cref="String"/> containing the name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raised when a property is changed on this object.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion //INotifyPropertyChanged Members
    }
}
