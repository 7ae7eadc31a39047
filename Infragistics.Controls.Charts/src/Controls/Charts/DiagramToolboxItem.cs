namespace Infragistics.Controls.Charts
{
	using System.Windows;
	using System.Windows.Automation.Provider;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.ComponentModel;

    /// <summary>
    /// Represents an individual item within the <see cref="XamDiagramToolbox"/>.
    /// </summary>
    public class DiagramToolboxItem : INotifyPropertyChanged
    {
        private string _title;
        private DiagramItem _item;
        private object _content;

        /// <summary>
        /// Gets or sets the item title. This title is a property of the category item, which is a <see cref="DiagramToolboxItem"/> instance.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Gets or sets the objec that gets dragged onto the diagram.
        /// </summary>
        public DiagramItem Item
        {
            get { return _item; }
            set
            {
                _item = value;
                OnPropertyChanged("Item");

                if (_content == null)
                {
                    OnPropertyChanged("Content");
                }
            }
        }

        internal bool IsDefaultItem { get; set; }

        /// <summary>
        /// Gets or sets whether the label should go into edit mode when dropped on a diagram.<see cref="DiagramNode"/> object.
        /// </summary>
        public bool BeginEditOnDrop { get; set; }

        /// <summary>
        /// Gets or sets the content shown for this item in the toolbox. When not set, the <see cref="Item"/> is returned.
        /// </summary>
        public object Content
        {
            get { return _content != null ? _content : Item; }
            set
            {
                _content = value;
                OnPropertyChanged("Content");
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Event raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
