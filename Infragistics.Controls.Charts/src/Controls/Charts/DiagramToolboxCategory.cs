namespace Infragistics.Controls.Charts
{
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Automation.Provider;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
    using Infragistics.Controls.Charts.Primitives;
    using System.Windows.Markup;

    /// <summary>
    /// Represents a list of items grouped into separate sections within the <see cref="XamDiagramToolbox"/>.
    /// </summary>
    [ContentProperty("Items")]
    public class DiagramToolboxCategory : DependencyObject
    {
        /// <summary>
        /// Gets or sets the name of the category.
        /// </summary>
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Name"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register(
            "Name",
            typeof(string),
            typeof(DiagramToolboxCategory),
            new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the whether the category is expanded or collapsed.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="IsExpanded"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            "IsExpanded",
            typeof(bool),
            typeof(DiagramToolboxCategory),
            new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets the predefined collection of items within this category.
        /// </summary>
        public ObservableCollection<DiagramToolboxItem> Items
        {
            get { return (ObservableCollection<DiagramToolboxItem>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Items"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(
            "Items",
            typeof(ObservableCollection<DiagramToolboxItem>),
            typeof(DiagramToolboxCategory),
            new PropertyMetadata(null));

        /// <summary>
        /// Creates a <see cref="DiagramToolboxCategory"/> instance.
        /// </summary>
        public DiagramToolboxCategory()
        {
            Items = new ObservableCollection<DiagramToolboxItem>();
        }

        #region Internal members
        /// <summary>
        /// Determines whether the current <see cref="DiagramToolboxCategory"/> is one of the predefined categories that get loaded with <see cref="XamDiagramToolbox"/>.
        /// </summary>
        protected internal bool IsPredefined { get; set; }

        /// <summary>
        /// Determines whether the current <see cref="DiagramToolboxCategory"/> was added using the <see cref="XamDiagramToolbox.CustomCategories"/> property.
        /// </summary>
        protected internal bool IsCustom { get; set; }
        #endregion
    }
}
