/*
 * Keeps the diagram's selected items and turns each collection-change notification into a call to
 * XamDiagram.RaiseSelectionChanged(removed, added). Outside a batch, each change is raised as it
 * happens. Between BeginSelectionChange and EndSelectionChange, changes are folded into net added
 * and removed lists, and one event is raised at the end. A reset reports its removed items from a
 * snapshot that ResetItems takes before the base clears the collection. When there is no owning
 * diagram, as with instances from CreateNewInstance, adds take the silent path and no selection
 * events are raised.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Infragistics.Collections;
using Infragistics.Controls.Charts;
namespace Infragistics.Controls.Charts
{
	// <summary>
	// A collection of all of the <see cref="XamDiagram.SelectedItems"/> on a XamDiagram.
	// </summary>
	public class SelectedDiagramItemCollection : SelectedCollectionBase<DiagramItem>
	{
		/// <summary>
		/// True only between BeginSelectionChange and EndSelectionChange; while set, changes go
		/// into _addedItems and _removedItems instead of being raised one by one.
		/// </summary>
		private bool _isSelectionChangeActive;
		private List<DiagramItem> _addedItems;
		private List<DiagramItem> _removedItems;
		/// <summary>
		/// Snapshot taken by ResetItems so the Reset notification can report the old items as
		/// removed; it is set back to null once it has been used.
		/// </summary>
		private List<DiagramItem> _clearedItems;
		// <summary>
		// SelectedDiagramItemCollection constructor.
		// </summary>
		// <param name="Diagram">The owning objects</param>
		public SelectedDiagramItemCollection(XamDiagram Diagram)
		{
			this.Diagram = Diagram;
		}
		// <summary>
		// Gets the XamDiagram that the collection belongs to.
		// </summary>
		public XamDiagram Diagram
		{
			get;
			protected internal set;
		}
		#region Protected

		// <summary>
		// Implements <see cref="CollectionBase{DiagramItem}.AddItem"/>
		// </summary>
		// <param name="index">Index of where to add the item</param>
		// <param name="item">Item to add</param>
		protected override void AddItem(int index, DiagramItem item)
		{
			if (Diagram != null)
			{
				base.AddItem(index, item);
			}
			else
			{
				// Without an owning diagram, the item goes through AddItemSilently instead of
				// base.AddItem.
				AddItemSilently(index, item);
			}
		}

		// <summary>
		// CreateNewInstance factory method.
		// </summary>
		protected override SelectedCollectionBase<DiagramItem> CreateNewInstance()
		{
			// Instances made here have no diagram, so OnNotifyCollectionChanged raises nothing for
			// them.
			return new SelectedDiagramItemCollection(null);
		}

		protected override void OnSelectionChanged(SelectedCollectionBase<DiagramItem> oldCollection, SelectedCollectionBase<DiagramItem> newCollection)
		{
			// Returns without calling the base, because selection events come from
			// OnNotifyCollectionChanged instead.
			return;
		}

		// <summary>
		// Overridden to cache the cleared items.
		// </summary>
		protected override void ResetItems()
		{
			// The copy must be taken before base.ResetItems, since the old contents are gone from
			// this collection afterwards.
			_clearedItems = new List<DiagramItem>(this);
			base.ResetItems();
		}
		#endregion
		#region Internal
		#region SelectionChange

		protected override void OnNotifyCollectionChanged(NotifyCollectionChangedEventArgs args)
		{
			base.OnNotifyCollectionChanged(args);
			if (Diagram != null)
			{
				if (_isSelectionChangeActive)
				{
					UpdateAddedRemovedItems(args);
				}
				else
				{
					List<DiagramItem> addedItems = new List<DiagramItem>();
					List<DiagramItem> removedItems = new List<DiagramItem>();

					switch (args.Action)
					{
						case NotifyCollectionChangedAction.Add:
							if (args.NewItems != null)
							{
								addedItems = args.NewItems.Cast<DiagramItem>().
								ToList();
							}
							this.Diagram.RaiseSelectionChanged(new DiagramItem[] { }, addedItems.ToArray());
							break;
						case NotifyCollectionChangedAction.Remove:
							if (args.OldItems != null)
							{
								removedItems = args.OldItems.Cast<DiagramItem>()
									.ToList();
							}
							this.Diagram.RaiseSelectionChanged(removedItems.ToArray(), new DiagramItem[] { });
							break;
						case NotifyCollectionChangedAction.Replace:
							if (args.NewItems != null)
							{
								addedItems = args.NewItems.Cast<DiagramItem>()
								.ToList();
							}
							if (args.OldItems != null)
							{
								removedItems = args.OldItems.Cast<DiagramItem>()
									.ToList();
							}
							this.Diagram.RaiseSelectionChanged(removedItems.ToArray(), addedItems.ToArray());
							break;
						case NotifyCollectionChangedAction.Reset:
							// A reset with no snapshot raises nothing. Any items present after the
							// reset count as added; for example, clearing {A,B} raises removed
							// {A,B} and added {}.
							if (_clearedItems != null)
							{
								if (this.Count > 0)
								{
									addedItems = new List<DiagramItem>(this);
								}
								this.Diagram.RaiseSelectionChanged(_clearedItems.ToArray(), addedItems.ToArray());
								_clearedItems = null;
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Nets each change against the batch so far. For example, adding A and then removing A
		/// leaves both lists empty, and removing B and then re-adding B cancels out the same way.
		/// </summary>
		private void UpdateAddedRemovedItems(NotifyCollectionChangedEventArgs args)
		{
			List<DiagramItem> addedItems = new List<DiagramItem>();
			List<DiagramItem> removedItems = new List<DiagramItem>();
			switch (args.Action)
			{
				case NotifyCollectionChangedAction.Add:
					if (args.NewItems != null)
					{
						addedItems = args.NewItems.Cast<DiagramItem>()
						.ToList();
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					if (args.OldItems != null)
					{
						removedItems = args.OldItems.Cast<DiagramItem>()
							.ToList();
					}
					break;
				case NotifyCollectionChangedAction.Replace:
					if (args.NewItems != null)
					{
						addedItems = args.NewItems.Cast<DiagramItem>()
						.ToList();
					}
					if (args.OldItems != null)
					{
						removedItems = args.OldItems.Cast<DiagramItem>()
							.ToList();
					}
					break;
				case NotifyCollectionChangedAction.Reset:
					if (_clearedItems != null)
					{
						if (this.Count > 0)
						{
							addedItems = new List<DiagramItem>(this);
						}
						removedItems = new List<DiagramItem>(_clearedItems);
						_clearedItems = null;
					}
					break;
			}
			foreach (DiagramItem item in addedItems)
			{
				if (_removedItems.Contains(item))
				{
					_removedItems.Remove(item);
				}
				else
				{
					_addedItems.Add(item);
				}
			}

			foreach (DiagramItem item in removedItems)
			{
				if (_addedItems.Contains(item))
				{
					_addedItems.Remove(item);
				}
				else
				{
					_removedItems.Add(item);
				}
			}
		}





		/// <summary>
		/// A second call during an active batch keeps the collected lists as they are; calls are
		/// not counted, so the first EndSelectionChange ends the batch.
		/// </summary>
		internal void BeginSelectionChange()
		{
			if (Diagram != null)
			{
				if (!_isSelectionChangeActive)
				{
					_isSelectionChangeActive = true;
					_addedItems = new List<DiagramItem>();
					_removedItems = new List<DiagramItem>();
				}
			}
		}




		internal void EndSelectionChange()
		{
			if (Diagram != null)
			{
				if (_isSelectionChangeActive)
				{
					_isSelectionChangeActive = false;
					// The event is raised only when the batch has a net change. The lists are then
					// replaced so the next batch starts empty.
					if (_addedItems.Count > 0
						|| _removedItems.Count > 0)
					{
						Diagram.RaiseSelectionChanged(_removedItems.ToArray(), _addedItems.ToArray());
					}
					_addedItems = new List<DiagramItem>();
					_removedItems = new List<DiagramItem>();

				}
			}
		}
		#endregion
		/// <summary>
		/// Each item is appended at the current end through InternalAddItemSilently; an empty input
		/// adds nothing.
		/// </summary>
		internal void AddRange(ICollection<DiagramItem> items)
		{
			if (items.Count != 0)
			{
				foreach (DiagramItem item in items)
				{
					InternalAddItemSilently(this.Count, item);
				}
			}
		}
		#endregion
	}
}
