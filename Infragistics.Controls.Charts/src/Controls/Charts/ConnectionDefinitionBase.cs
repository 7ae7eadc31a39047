using System.Windows;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Represents the base class for a connection definition to use with <see cref="XamDiagram"/>. 
    /// </summary>
    public abstract class ConnectionDefinitionBase : FrameworkElement
    {
        #region Constants
        private const string ConnectionStylePropertyName = "ConnectionStyle";
        #endregion // Constants

        #region Public Properties

        #region ConnectionStyle
        /// <summary>
        /// Identifies the <see cref="ConnectionStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ConnectionStyleProperty = DependencyProperty.Register(ConnectionStylePropertyName, typeof(Style), typeof(ConnectionDefinitionBase), new PropertyMetadata(OnConnectionStyleChanged));

        /// <summary>
        /// Returns or sets the style for a connection object.
        /// </summary>
        /// <value>A value of type <see cref="Style"/> which represents the style for connection objects specified through the binding.</value>
        /// <seealso cref="ConnectionStyleProperty"/>
        public Style ConnectionStyle
        {
            get
            {
                return (Style)this.GetValue(ConnectionDefinitionBase.ConnectionStyleProperty);
            }
            set
            {
                this.SetValue(ConnectionDefinitionBase.ConnectionStyleProperty, value);
            }
        }

        private static void OnConnectionStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ConnectionDefinitionBase definition = (ConnectionDefinitionBase)d;

            if (definition.Diagram != null)
            {
                definition.Diagram.InitializeItemsSource();
            }            
        }
        #endregion // ConnectionStyle
        #endregion // Public Properties

        #region Internal Properties
        internal XamDiagram Diagram
        {
            get;
            set;
        }        
        #endregion // Internal Properties
    }
}
