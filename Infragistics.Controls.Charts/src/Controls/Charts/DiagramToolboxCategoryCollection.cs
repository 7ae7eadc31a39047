using Infragistics.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Infragistics.Controls.Charts
{
    public class DiagramToolboxCategoryAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Returns the category that was added to the end of the collection.
        /// </summary>
        public DiagramToolboxCategory Category
        {
            get;
            private set;
        }

        /// <summary>
        /// Constructor that accepts the added category.
        /// </summary>
        /// <param name="category">The added category that is returned by the <see cref="Category"/> property.</param>
        public DiagramToolboxCategoryAddedEventArgs(DiagramToolboxCategory category)
        {
            Category = category;
        }
    }
    
    /// <summary>
    /// A "cancellable" event args class that is returned when the <see cref="DiagramToolboxCategoryCollection.CategoryAdding"/> event is raised.
    /// </summary>
    /// <remarks>
    /// <seealso cref="CancellableEventArgs.Cancel"/>
    /// </remarks>
    public class DiagramToolboxCategoryAddingEventArgs : CancellableEventArgs
    {
        /// <summary>
        /// Returns the category that will be added to the end of the collection.
        /// </summary>
        public DiagramToolboxCategory Category
        {
            get;
            private set;
        }

        /// <summary>
        /// Constructor that accepts the category to add.
        /// </summary>
        /// <param name="category">The category that will be returned by the <see cref="Category"/> property.</param>
        public DiagramToolboxCategoryAddingEventArgs(DiagramToolboxCategory category)
        {
            Category = category;
        }
    }

    /// <summary>
    /// A strongly-typed collection of <see cref="DiagramToolboxCategory"/> objects.
    /// </summary>
    public class DiagramToolboxCategoryCollection : ObservableCollection<DiagramToolboxCategory>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramToolboxCategoryCollection" /> class that is empty.
        /// </summary>
        public DiagramToolboxCategoryCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramToolboxCategoryCollection"/> class that contains elements copied from the specified collection.
        /// </summary>
        /// <param name="collection">The collection from which the elements are copied.</param>
        public DiagramToolboxCategoryCollection(IEnumerable<DiagramToolboxCategory> collection)
            : base(collection) { }

        #endregion //Constructors

        #region Events

            #region CategoryAdding

        /// <summary>
        /// Occurs before a <see cref="DiagramToolboxCategory"/> is added to the collection.
        /// </summary>
        /// <seealso cref="DiagramToolboxCategoryAddingEventArgs"/>
        /// <seealso cref="CategoryAdding"/>
        /// <seealso cref="DiagramToolboxCategoryAddedEventArgs"/>
        public event EventHandler<DiagramToolboxCategoryAddingEventArgs> CategoryAdding;

        /// <summary>
        /// Called before a <see cref="DiagramToolboxCategory"/> is added to the collection.
        /// </summary>
        /// <param name="category">The category instance that will be added to the collection.</param>
        protected virtual bool OnCategoryAdding(DiagramToolboxCategory category)
        {
            if (this.CategoryAdding != null)
            {
                DiagramToolboxCategoryAddingEventArgs e = new DiagramToolboxCategoryAddingEventArgs(category);
                this.CategoryAdding(this, e);

                return e.Cancel;
            }
            return false;
        }

            #endregion //CategoryAdding

        #endregion //Events

        #region Base class overrides

        #region InsertItem

        /// <summary>
        /// See <see cref="Collection&lt;T&gt;.InsertItem(int, T)"/> for more information.
        /// </summary>
        /// <param name="index">The index at which the item should be inserted.</param>
        /// <param name="category">The category to add to the collection.</param>
        protected override void InsertItem(int index, DiagramToolboxCategory category)
        {
            if (this.OnCategoryAdding(category))
                return;

            base.InsertItem(index, category);
        }

        #endregion //InsertItem

        #region ClearItems

        /// <summary>
        /// See <see cref="Collection&lt;T&gt;.ClearItems"/> for more information.
        /// </summary>
        protected override void ClearItems()
        {
            while (this.Count > 0)
                this.RemoveAt(0);
        }

        #endregion //ClearItems

        #endregion //Base class overrides
    }
}
