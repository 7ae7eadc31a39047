using System;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Represents a node definition inside the <see cref="XamDiagram"/>.   
    /// </summary>
    public class NodeDefinition : FrameworkElement
    {
        #region Constants
        private const string TargetTypePropertyName = "TargetType";
        private const string NodeStylePropertyName = "NodeStyle";        
        private const string ConnectionPointsMemberPathPropertyName = "ConnectionPointsMemberPath";
        private const string ChildrenMemberPathPropertyName = "ChildrenMemberPath";
        private const string ChildKeysMemberPathPropertyName = "ChildKeysMemberPath";
        private const string DisplayMemberPathPropertyName = "DisplayMemberPath";
        private const string KeyMemberPathPropertyName = "KeyMemberPath";
        #endregion // Constants

        #region TargetType
        /// <summary>
        /// Identifies the <see cref="TargetType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TargetTypeProperty = DependencyProperty.Register(TargetTypePropertyName, typeof(Type), typeof(NodeDefinition), new PropertyMetadata(OnTargetTypeChanged));

        private static void OnTargetTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NodeDefinition definition = (NodeDefinition)d;

            if (definition.Diagram != null)
            {
                definition.Diagram.InitializeItemsSource();
            }            
        }

        /// <summary>
        /// Returns or sets the type of the generated nodes.
        /// </summary>
        /// <value>A value of type <see cref="Type"/> which represents the type of the generated nodes configured through the binding.</value>        
        /// <remarks>
        /// This is a dependency property.
        /// </remarks>        
        /// <seealso cref="TargetTypeProperty"/>        
        public Type TargetType
        {
            get
            {
                return (Type)this.GetValue(NodeDefinition.TargetTypeProperty);
            }
            set
            {
                this.SetValue(NodeDefinition.TargetTypeProperty, value);
            }
        }
        #endregion // TargetType

        #region NodeStyle
        /// <summary>
        /// Identifies the <see cref="NodeStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NodeStyleProperty = DependencyProperty.Register(NodeStylePropertyName, typeof(Style), typeof(NodeDefinition), new PropertyMetadata(new PropertyChangedCallback(OnNodeStyleChanged)));
        private static void OnNodeStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NodeDefinition definition = (NodeDefinition)d;

            if (definition.Diagram != null)
            {
                definition.Diagram.InitializeItemsSource();
            }
        }

        /// <summary>
        /// Returns or sets the style for the node generated for the associated type.
        /// </summary>
        /// <value>A value of type <see cref="Style"/> which represents the style for the nodes generated for the associated type.</value>        
        /// <seealso cref="NodeStyleProperty"/>
        public Style NodeStyle
        {
            get
            {
                return (Style)this.GetValue(NodeDefinition.NodeStyleProperty);
            }
            set
            {
                this.SetValue(NodeDefinition.NodeStyleProperty, value);
            }
        }
        #endregion // NodeStyle        

        #region ConnectionPointsMemberPath
        /// <summary>
        /// Identifies the <see cref="ConnectionPointsMemberPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ConnectionPointsMemberPathProperty = DependencyProperty.Register(ConnectionPointsMemberPathPropertyName, typeof(string), typeof(NodeDefinition), new PropertyMetadata(OnConnectionPointsMemberPathChanged));
        private static void OnConnectionPointsMemberPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NodeDefinition definition = (NodeDefinition)d;

            if (definition.Diagram != null)
            {
                definition.Diagram.InitializeItemsSource();
            }
        }

        /// <summary>
        /// Gets or sets the property path for obtaining a value from the data item for the connection point position.
        /// </summary>
        /// <value>
        /// If the target property of the data binding is not a collection of <see cref="ConnectionPoint"/>, then the value represents a specific member on the object or the item in the collection. If the current object is a collection, specifying a dot (".") returns the entire collection.
        /// </value>
        /// <example>
        /// The examples below are all valid values for the property and focus on the different ways you can use the syntax. The complexity of the path limited by the data type of which the members are being specified. For simplicity, the path in this example is bound to a collection of <see cref="Point"/>. Specifying a property returns the property value. 
        /// </example>
        /// <example>
        /// If you search a LastName property in a collection of MyAuthor object, the path value is "LastName", which results a return value of "Poe" for the first item, "Shakespeare" for the second item, and "Austin" for the third. These are the values that is displayed in the chart.
        /// </example>
        /// <example>
        /// A member is not limited to a single property value. You can combine multiple properties using the forward slash (/). Thus specifying “LastName/FirstName” results in the LastName value followed by the FirstName value. The properties are separated by the forward slash only. No spaces are allowed when separating properties.
        /// </example>
        public string ConnectionPointsMemberPath
        {
            get
            {
                return (string)this.GetValue(NodeDefinition.ConnectionPointsMemberPathProperty);
            }
            set
            {
                this.SetValue(NodeDefinition.ConnectionPointsMemberPathProperty, value);
            }
        }
        #endregion // ConnectionPointsMemberPath

        #region ChildrenMemberPath
        /// <summary>
        /// Identifies the <see cref="ChildrenMemberPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChildrenMemberPathProperty = DependencyProperty.Register(ChildrenMemberPathPropertyName, typeof(string), typeof(NodeDefinition), new PropertyMetadata(OnChildrenMemberPathChanged));
        private static void OnChildrenMemberPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NodeDefinition definition = (NodeDefinition)d;

            if (definition.Diagram != null)
            {
                definition.Diagram.InitializeItemsSource();
            }
        }

        /// <summary>
        /// Gets or sets the property path for obtaining a collection of child data items to be expanded.
        /// </summary>
        /// <value>
        /// If the target property of the data binding is not a collection of ChartItem-derived types, then the value represents a specific member on the object or the item in the collection. If the current object is a collection, specifying a dot (".") returns the entire collection.
        /// </value>
        /// <example>
        /// The examples below are all valid values for the property and focus on the different ways you can use the syntax. The complexity of the path limited by the data type of which the members are being specified. For simplicity, the path in this example is bound to a collection of <see cref="Point"/>. Specifying a property returns the property value. 
        /// </example>        
        /// <example>
        /// If you search a LastName property in a collection of MyAuthor object, the path value is "LastName", which results a return value of "Poe" for the first item, "Shakespeare" for the second item, and "Austin" for the third. These are the values that is displayed in the chart.
        /// </example>
        /// <example>
        /// A member is not limited to a single property value. You can combine multiple properties using the forward slash (/). Thus specifying “LastName/FirstName” results in the LastName value followed by the FirstName value. The properties are separated by the forward slash only. No spaces are allowed when separating properties.
        /// </example>
        public string ChildrenMemberPath
        {
            get
            {
                return (string)this.GetValue(NodeDefinition.ChildrenMemberPathProperty);
            }
            set
            {
                this.SetValue(NodeDefinition.ChildrenMemberPathProperty, value);
            }
        }
        #endregion // ChildrenMemberPath

        #region ChildKeysMemberPath
        /// <summary>
        /// Identifies the <see cref="ChildKeysMemberPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChildKeysMemberPathProperty = DependencyProperty.Register(ChildKeysMemberPathPropertyName, typeof(string), typeof(NodeDefinition), new PropertyMetadata(OnChildKeysMemberPathChanged));

        private static void OnChildKeysMemberPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NodeDefinition)d).OnChildKeysMemberPathChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="ChildKeysMemberPath"/> property changes. Override this method to take custom actions when this event happens.
        /// </summary>
        /// <param name="oldValue">The <see cref="ChildKeysMemberPath"/> property's old value</param>
        /// <param name="newValue">The <see cref="ChildKeysMemberPath"/> property's new value</param>
        protected virtual void OnChildKeysMemberPathChanged(string oldValue, string newValue)
        {
            if (Diagram != null)
            {
                this.Diagram.InitializeItemsSource();
            }
        }

        /// <summary>
        /// Gets or sets the property path for obtaining a value from the data item's key which corresponds to the target collection of ChildrenMemberPath property
        /// </summary>
        public string ChildKeysMemberPath
        {
            get
            {
                return (string)this.GetValue(NodeDefinition.ChildKeysMemberPathProperty);
            }
            set
            {
                this.SetValue(NodeDefinition.ChildKeysMemberPathProperty, value);
            }
        }
        #endregion // ChildKeysMemberPath

        #region DisplayMemberPath
        /// <summary>
        /// Identifies the <see cref="DisplayMemberPath"/> dependency property.
        /// </summary>
        /// <seealso cref="DisplayMemberPath"/>
        public static readonly DependencyProperty DisplayMemberPathProperty = DependencyProperty.Register(DisplayMemberPathPropertyName, typeof(string), typeof(NodeDefinition), new PropertyMetadata(OnDisplayMemberPathChanged));

        private static void OnDisplayMemberPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NodeDefinition)d).OnDisplayMemberPathChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="DisplayMemberPath"/> property changes. Override this method to take custom actions when this event happens.
        /// </summary>
        /// <param name="oldValue">The <see cref="DisplayMemberPath"/> property's old value</param>
        /// <param name="newValue">The <see cref="DisplayMemberPath"/> property's new value</param>
        protected virtual void OnDisplayMemberPathChanged(string oldValue, string newValue)
        {
            if (Diagram != null)
            {
                this.Diagram.InitializeItemsSource();
            }
        }

        /// <summary>
        /// Returns or sets the member from the source data object to display.
        /// </summary>
        /// <value>A value of type <see cref="String"/> which represents the member to display for objects in the data source.</value>        
        /// <remarks>
        /// This is a dependency property.
        /// </remarks>        
        /// <seealso cref="DisplayMemberPathProperty"/>
        public string DisplayMemberPath
        {
            get
            {
                return (string)this.GetValue(NodeDefinition.DisplayMemberPathProperty);
            }
            set
            {
                this.SetValue(NodeDefinition.DisplayMemberPathProperty, value);
            }
        }
        #endregion // DisplayMemberPath

        #region KeyMemberPath
        /// <summary>
        /// Identifies the <see cref="KeyMemberPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty KeyMemberPathProperty = DependencyProperty.Register(KeyMemberPathPropertyName, typeof(string), typeof(NodeDefinition), new PropertyMetadata(OnKeyMemberPathChanged));

        private static void OnKeyMemberPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NodeDefinition)d).OnKeyMemberPathChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="KeyMemberPath"/> property changes. Override this method to take custom actions when this event happens.
        /// </summary>
        /// <param name="oldValue">The <see cref="KeyMemberPath"/> property's old value</param>
        /// <param name="newValue">The <see cref="KeyMemberPath"/> property's new value</param>
        protected virtual void OnKeyMemberPathChanged(string oldValue, string newValue)
        {
            if (Diagram != null)
            {
                this.Diagram.InitializeItemsSource();
            }
        }

        /// <summary>
        /// Gets or sets the property path for obtaining a value from the data item for the key.
        /// </summary>        
        public string KeyMemberPath
        {
            get
            {
                return (string)this.GetValue(NodeDefinition.KeyMemberPathProperty);
            }
            set
            {
                this.SetValue(NodeDefinition.KeyMemberPathProperty, value);
            }
        }
        #endregion // KeyMemberPath

        #region Internal Properties
        internal XamDiagram Diagram
        {
            get;
            set;
        }
        #endregion // Internal Properties
    }
}
