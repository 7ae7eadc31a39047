/*
 * Keeps the diagram's nodes and connections in step with the data collections bound to it, and
 * records undo units for edits. Connection data items are matched to connection definitions by
 * runtime type, and member paths are read from them to set start and end nodes, keys and
 * connection point names. Removing a node or connection, or moving a connection end, is written
 * back into the bound IList sources, with _isInternalCollectionOperation set around each edit made
 * here. Connections whose node id has no registered node wait in the unresolved dictionaries until
 * RegisterNode resolves them. Queued bound changes are applied to the BoundsManager before
 * presenters are rebuilt, and the world rect is read from the edge values it keeps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Infragistics.Collections;
using Infragistics.Undo;
using Infragistics.Windows;
using Infragistics.Windows.Helpers;
using Infragistics.Windows.Licensing;
using Infragistics.DragDrop;
namespace Infragistics.Controls.Charts
{
	public partial class XamDiagram
	{
		#region Methods

		#region Private Methods

		/// <summary>
		/// Applies every ConnectionSourceDefinition whose TargetType accepts the data item's
		/// runtime type, in order. If several match, the last one is kept as ConnectionDefinition,
		/// and values set by an earlier match stay unless a later one overwrites them. A definition
		/// with a null TargetType never matches.
		/// </summary>
		private void AssignConnectionDefinition( DiagramConnection connection, object dataItem )
		{
			// dataItem must not be null, because GetType is called on it directly.
			Type dataItemType = dataItem.GetType();

			foreach ( ConnectionSourceDefinition cd in this.ConnectionDefinitions.OfType<ConnectionSourceDefinition>() )
			{
				if ( cd.TargetType != null && cd.TargetType.IsAssignableFrom( dataItemType ) )
				{
					connection.ConnectionDefinition = cd;

					// A node object path takes priority over a key path. When StartNodeMemberPath
					// is set, StartNodeKeyMemberPath is ignored, even if the object lookup finds
					// no node.
					if ( false == string.IsNullOrEmpty( cd.StartNodeMemberPath ) )
					{
						object sourceObj = new FastReflectionHelper( false, cd.StartNodeMemberPath ).GetPropertyValue(dataItem);
						if ( null != sourceObj )
						{
							DiagramNode sourceNode;
							// Only data objects that already have a created node resolve.
							// Otherwise StartNode stays as it was and is not cleared.
							if ( _createdNodes.TryGetValue( sourceObj, out sourceNode ) )
							{
								connection.StartNode = sourceNode;
							}
						}
					}
					else if ( false == string.IsNullOrEmpty( cd.StartNodeKeyMemberPath ) )
					{
						// The value is read with 'as string', so a key of any other type becomes
						// null and is skipped, just like an empty key.
						string nodeKey = new FastReflectionHelper( false, cd.StartNodeKeyMemberPath ).GetPropertyValue(dataItem) as string;
						if ( false == string.IsNullOrEmpty( nodeKey ) )
						{
							connection.StartNodeKey = nodeKey;
						}
					}

					// End node resolution follows the same order as the start: the object path
					// first, then the key path.
					if ( false == string.IsNullOrEmpty( cd.EndNodeMemberPath ) )
					{
						object destinationObj = new FastReflectionHelper( false, cd.EndNodeMemberPath ).GetPropertyValue(dataItem);
						if ( null != destinationObj )
						{
							DiagramNode destinationNode;
							if ( _createdNodes.TryGetValue( destinationObj, out destinationNode ) )
							{
								connection.EndNode = destinationNode;
							}
						}
					}
					else if ( false == string.IsNullOrEmpty( cd.EndNodeKeyMemberPath ) )
					{
						string nodeKey = new FastReflectionHelper( false, cd.EndNodeKeyMemberPath ).GetPropertyValue(dataItem) as string;
						if ( false == string.IsNullOrEmpty( nodeKey ) )
						{
							connection.EndNodeKey = nodeKey;
						}
					}

					// Connection point names are set on their own, whichever path resolved the
					// node, and empty names leave the current value in place.
					if ( false == string.IsNullOrEmpty( cd.StartNodeConnectionPointNameMemberPath ) )
					{
						string sourceConnectionPointName
							= new FastReflectionHelper( false, cd.StartNodeConnectionPointNameMemberPath ).GetPropertyValue(dataItem) as string;
						if ( false == string.IsNullOrEmpty( sourceConnectionPointName ) )
						{
							connection.StartNodeConnectionPointName = sourceConnectionPointName;
						}
					}

					if ( false == string.IsNullOrEmpty( cd.EndNodeConnectionPointNameMemberPath ) )
					{
						string destinationConnectionPointName
							= new FastReflectionHelper( false, cd.EndNodeConnectionPointNameMemberPath ).GetPropertyValue(dataItem) as string;
						if ( false == string.IsNullOrEmpty( destinationConnectionPointName ) )
						{
							connection.EndNodeConnectionPointName = destinationConnectionPointName;
						}
					}

					// A display path yields both a display template and an edit template built
					// from that same path.
					if ( false == string.IsNullOrEmpty( cd.DisplayMemberPath ) )
					{
						connection.DisplayTemplate = GenerateContentTemplate( cd.DisplayMemberPath );
						connection.EditTemplate = GenerateConnectionEditTemplate( cd.DisplayMemberPath );
					}
				}
			}
		}

		/// <summary>
		/// For each non-null data item that has a created connection, the definition is detached
		/// and the connection is parked in _notAddedConnections under its data item. It is then
		/// removed from the diagram and dropped from _createdConnections. Items without a
		/// connection are skipped.
		/// </summary>
		private void RemoveConnections( FastItemsSource fastItemsSource, IEnumerable items )
		{
			foreach ( object dataItem in items )
			{
				if ( dataItem != null )
				{
					DiagramConnection connection;

					if ( _createdConnections.TryGetValue( dataItem, out connection ) )
					{
						// The definition is cleared before the connection is parked, so a parked
						// connection carries no data binding rules.
						connection.ConnectionDefinition = null;
						_notAddedConnections.Add( dataItem, connection );

						InternalRemoveItem( connection );
						_createdConnections.Remove( dataItem );
					}
				}
			}
		}

		/// <summary>
		/// Reacts to a property change on a connection's data item. The sender must be a key in
		/// _createdConnections, and the connection's definition must be a
		/// ConnectionSourceDefinition, or the lookup or cast fails. Only the first path equal to
		/// the changed property name is handled.
		/// </summary>
		private void ConnectionPropertyChangedWeakCollectionChanged(IFastItemsSource fastItemsSource, object sender, PropertyChangedEventArgs args)
		{
			DiagramConnection connection = _createdConnections[sender];
			ConnectionSourceDefinition cd = (ConnectionSourceDefinition)connection.ConnectionDefinition;

			if ( args.PropertyName == cd.StartNodeMemberPath )
			{
				object sourceObj = new FastReflectionHelper( false, args.PropertyName ).GetPropertyValue(sender);

				DiagramNode sourceNode;
				// This differs from the initial assignment: a null value or an unknown node clears
				// StartNode instead of leaving it unchanged.
				if ( null != sourceObj && _createdNodes.TryGetValue( sourceObj, out sourceNode ) )
				{
					connection.StartNode = sourceNode;
				}
				else
				{
					connection.StartNode = null;
				}
			}
			else if ( args.PropertyName == cd.EndNodeMemberPath )
			{
				object destinationObj = new FastReflectionHelper( false, args.PropertyName ).GetPropertyValue(sender);

				DiagramNode destinationNode;
				if ( null != destinationObj && _createdNodes.TryGetValue( destinationObj, out destinationNode ) )
				{
					connection.EndNode = destinationNode;
				}
				else
				{
					connection.EndNode = null;
				}
			}
			else if ( args.PropertyName == cd.StartNodeKeyMemberPath )
			{
				object nodeKey = new FastReflectionHelper( false, args.PropertyName ).GetPropertyValue(sender);

				// The key is assigned as read, even when it is null or not a string.
				connection.StartNodeKey = nodeKey;
			}
			else if ( args.PropertyName == cd.EndNodeKeyMemberPath )
			{
				object nodeKey = new FastReflectionHelper( false, args.PropertyName ).GetPropertyValue(sender);

				connection.EndNodeKey = nodeKey;
			}
			else if ( args.PropertyName == cd.StartNodeConnectionPointNameMemberPath )
			{
				// A non-string value becomes null through 'as' and clears the connection point
				// name.
				string connectionPointName = new FastReflectionHelper( false, args.PropertyName ).GetPropertyValue(sender) as string;

				connection.StartNodeConnectionPointName = connectionPointName;
			}
			else if ( args.PropertyName == cd.EndNodeConnectionPointNameMemberPath )
			{
				string connectionPointName = new FastReflectionHelper( false, args.PropertyName ).GetPropertyValue(sender) as string;

				connection.EndNodeConnectionPointName = connectionPointName;
			}
		}

		private void UpdateCollisionsForAllConnections()
		{
			// Collision detection is rerun on every connection in Items, whether or not it touches
			// a changed node.
			foreach ( DiagramConnection connection in this.Items.OfType<DiagramConnection>() )
				connection.DetectCollisions();
		}

		#region AddDiagramItem

		/// <summary>
		/// Returns false when OnItemAdding rejects the item. Otherwise the item is added
		/// internally, then OnItemAdded is raised, and true is returned.
		/// </summary>
		internal bool AddDiagramItem(DiagramItem item)
		{
			// Handlers of the adding notification may change the item's content. While the diagram
			// is bound, this temporary handler sends such changes through
			// DiagramItemContentChanged, passing null as the previous content.
			EventHandler<EventArgs> updateAddedItemContent = ( sender, e ) =>
			{
				DiagramItemContentChanged( item, null, item.Content );
			};


			if ( _isUsingItemsSource )
				item.ContentChanged += updateAddedItemContent;

			if ( false == OnItemAdding( item ) )
			{
				// The temporary handler is detached on both the rejected and the accepted path, so
				// it never outlives the adding notification.
				if ( _isUsingItemsSource )
					item.ContentChanged -= updateAddedItemContent;

				return false;
			}
			if ( _isUsingItemsSource )
				item.ContentChanged -= updateAddedItemContent;

			InternalAddItem( item );

			OnItemAdded( item );

			return true;
		}

		#endregion // AddDiagramItem

		#region RemoveDiagramItem

		/// <summary>
		/// Returns false for null, for items that may not be deleted, and when OnItemRemoving
		/// rejects the removal. Otherwise the removal is routed by item kind and binding, and the
		/// result says whether any removal path ran. OnItemRemoved is raised even when the result
		/// is false.
		/// </summary>
		internal bool RemoveDiagramItem(DiagramItem item)
		{
			if ( null != item )
			{
				if ( !item.AllowDeleteResolved )
					return false;

				if ( ! this.OnItemRemoving( item ) )
					return false;

				bool itemRemoved = false;


				DiagramNode node = item as DiagramNode;

				#region Node handling

				// A bound node is removed by taking its data item out of every source that holds
				// it. The diagram then removes the node either through its collection change
				// handler or directly.
				if ( null != node && null != this.ItemsSource )
				{
					object dataItem = node.Content;

					// Node may not correspond to data item in the foreign collection.
					// 
					if ( _nodeContainingItemsSources.ContainsKey( node ) )
					{
						// Each value is how many times the data item occurs in that source.
						// IList.Remove drops only the first match, so it is called once per
						// occurrence; a count of 2 means two calls.
						for ( int i = _nodeContainingItemsSources[node].Count - 1; i >= 0; i-- )
						{
							// ElementAt indexes the dictionary's enumeration order, walked from
							// the last entry back to the first.
							FastItemsSource fastItemsSource = _nodeContainingItemsSources[node].ElementAt( i ).Key;
							int count = _nodeContainingItemsSources[node].ElementAt(i).Value;

							IList sourceAsIList = fastItemsSource.ItemsSource as IList;
							INotifyCollectionChanged sourceAsINotifyCollectionChanged = fastItemsSource.ItemsSource as INotifyCollectionChanged;

							if ( null != sourceAsIList )
							{
								for ( int j = 0; j < count; j++ )
								{
									sourceAsIList.Remove( dataItem );
									itemRemoved = true;

									// Only go through this path when the source is not INotifyCollectionChanged
									// 
									if ( null == sourceAsINotifyCollectionChanged )
									{
										// Sources without change notifications never tell the
										// diagram about the removal, so the node is removed here,
										// once per Remove call.
										this.RemoveNodes( fastItemsSource, new List<object>{ dataItem } );
									}
								}
							}
						}

						// Also check to see if there are any nodes that use the node key as a child key.
						// 
						object nodeKey = node.Key;
						Dictionary<FastItemsSource, int> keyCollections;
						// Key collections list child nodes by key, so the node's key is also
						// removed from every collection that contains it, again once per recorded
						// occurrence.
						if ( null != nodeKey && _keyContainingItemsSources.TryGetValue( nodeKey, out keyCollections ) )
						{
							for ( int i = keyCollections.Count - 1; i >= 0; i-- )
							{
								FastItemsSource fastItemsSource = keyCollections.ElementAt( i ).Key;
								int count = keyCollections.ElementAt(i).Value;

								IList sourceAsIList = fastItemsSource.ItemsSource as IList;
								INotifyCollectionChanged sourceAsINotifyCollectionChanged = fastItemsSource.ItemsSource as INotifyCollectionChanged;

								if ( null != sourceAsIList )
								{
									for ( int j = 0; j < count; j++ )
									{
										sourceAsIList.Remove( nodeKey );
										itemRemoved = true;

										// Only go through this if the source is not INotifyCollectionChanged.
										// 
										if ( null == sourceAsINotifyCollectionChanged )
										{
											// The forward map gives the parent node that owns this
											// key collection, so that parent's child link for the
											// removed key can be dropped.
											DiagramNode parentNode = _nodeChildKeysCollectionsForward[fastItemsSource];
											this.RemoveChildNodesByKeys( parentNode, new List<object>{ nodeKey } );
										}
									}
								}
							}
						}
					}
					else
					{
						// A node that belongs to no known source is removed from the diagram
						// directly.
						this.InternalRemoveItem( node );
						itemRemoved = true;
					}
				}

				#endregion // Node handling

				#region Connection handling

				DiagramConnection connection = item as DiagramConnection;

				if ( null != connection && _isUsingItemsSource )
				{
					// A Children connection exists because the end node's data item sits in the
					// start node's children collection. Removing that item from the list removes
					// the link at its origin.
					if ( connection.Origin == ConnectionOrigin.Children )
					{
						DiagramNode sourceNode = connection.StartNode;
						DiagramNode destinationNode = connection.EndNode;

						if ( null != sourceNode && null != destinationNode )
						{
							object destinationDataItem = destinationNode.Content;

							if ( _nodeChildrenItemsSourcesReverse.ContainsKey( sourceNode ) )
							{
								FastItemsSource fastItemsSource = _nodeChildrenItemsSourcesReverse[sourceNode];
								IList list = fastItemsSource.ItemsSource as IList;

								if ( null != list )
								{
									// Lock handling collection changed operation.
									// 
									_isInternalCollectionOperation = true;

									list.Remove( destinationDataItem );

									_isInternalCollectionOperation = false;
								}
							}
						}

						// The connection is removed here whether or not the list edit happened,
						// for example when the list is missing or an end is null.
						this.InternalRemoveItem( connection );
						itemRemoved = true;
					}
					else if ( connection.Origin == ConnectionOrigin.ChildKeys )
					{
						DiagramNode sourceNode = connection.StartNode;
						DiagramNode destinationNode = connection.EndNode;

						if ( null != sourceNode && null != destinationNode )
						{
							object destinationDataItem = destinationNode.Key;

							FastItemsSource fastItemsSource = null;

							if ( _nodeChildKeysCollectionsReverse.TryGetValue( sourceNode, out fastItemsSource ) )
							{
								IList list = fastItemsSource.ItemsSource as IList;

								// Unlike the Children branch, a read-only key collection is
								// skipped, and only the connection itself is removed.
								if ( null != list && false == list.IsReadOnly )
								{
									// Lock handling collection changed operation.
									// 
									_isInternalCollectionOperation = true;

									list.Remove( destinationDataItem );

									_isInternalCollectionOperation = false;
								}
							}
						}

						this.InternalRemoveItem( connection );
						itemRemoved = true;
					}
					else if ( connection.Origin == ConnectionOrigin.ConnectionsSource )
					{
						// A ConnectionsSource connection is removed only through its data item in
						// ConnectionsSource. If that source is not an IList, nothing is removed
						// and the result stays false.
						object dataItem = connection.Content;

						IList sourceAsIList = this.ConnectionsSource as IList;
						INotifyCollectionChanged sourceAsINotifyCollectionChanged = this.ConnectionsSource as INotifyCollectionChanged;

						if ( null != sourceAsIList )
						{
							sourceAsIList.Remove( dataItem );
							itemRemoved = true;

							// Only go through this path when the source is not INotifyCollectionChanged
							// 
							if ( null == sourceAsINotifyCollectionChanged )
							{
								this.RemoveConnections( _connectionsFastItemsSource, new List<object>{ dataItem } );
							}
						}
					}
					else
					{
						this.InternalRemoveItem( connection );
						itemRemoved = true;
					}
				}

				#endregion // Connection handling

				// Without an items source, Items is edited directly. This runs for every item kind
				// that passed the checks above.
				if ( ! _isUsingItemsSource )
				{
					this.Items.Remove( item );
					itemRemoved = true;
				}

				OnItemRemoved( item );

				return itemRemoved;
			}
			else
			{
				return false;
			}
		}

		#endregion // RemoveDiagramItem

		/// <summary>
		/// Called after one end of a Children-origin connection has been moved; previousNode is the
		/// node that end was attached to before. Lists that are missing or read-only are left
		/// unchanged, and connections of other origins are ignored.
		/// </summary>
		internal void UpdateChildrenOriginConnection(DiagramConnection connection, DiagramNode previousNode, DiagramConnectionHandleType side)
		{
			// Children-Origin connections are one to many and are used where a node may have
			// multiple connections coming out of it and the child nodes are defined within
			// the collection objects corresponding to the nodes. When moving these
			// connections, we have to update the collections to reflect this change in the
			// connections. That's done here.
			// --------------------------------------------------------------------------------
			if ( connection.Origin == ConnectionOrigin.Children )
			{
				if ( side == DiagramConnectionHandleType.End )
				{
					DiagramNode sourceNode = connection.StartNode;

					DiagramNode oldNode = previousNode;
					DiagramNode newNode = connection.EndNode;

					// There was no change in the connection end node.
					// 
					if ( oldNode == newNode )
						return;

					if ( null != sourceNode && null != oldNode )
					{
						object oldDataItem = oldNode.Content;
						object newDataItem = newNode.Content;

						if ( _nodeChildrenItemsSourcesReverse.ContainsKey( sourceNode ) )
						{
							FastItemsSource fastItemsSource = _nodeChildrenItemsSourcesReverse[sourceNode];
							IList list = fastItemsSource.ItemsSource as IList;

							if ( null != list && ! list.IsReadOnly )
							{
								// Lock handling collection changed operation.
								// 
								_isInternalCollectionOperation = true;

								// Remove then Add replaces the old end's data item with the new
								// one. The new item goes to the end of the start node's children
								// list, not to the old position.
								list.Remove( oldDataItem );
								list.Add( newDataItem );

								_isInternalCollectionOperation = false;
							}
						}
					}
				}
				else if ( DiagramConnectionHandleType.Start == side )
				{
					DiagramNode oldNode = previousNode;
					DiagramNode newNode = connection.EndNode;
					DiagramNode newSourceNode = connection.StartNode;

					// There was no change in the connection start node.
					// 
					if ( oldNode == newSourceNode )
						return;

					// Moving the start moves the end node's data item from the old start's
					// children list into the new start's. Each list is edited only if it exists
					// and is writable, so one side can change without the other.
					if ( null != oldNode && null != newNode && null != newSourceNode )
					{
						object dataItem = newNode.Content;

						if ( _nodeChildrenItemsSourcesReverse.ContainsKey( oldNode ) )
						{
							FastItemsSource fastItemsSource = _nodeChildrenItemsSourcesReverse[oldNode];
							IList list = fastItemsSource.ItemsSource as IList;

							if ( null != list && !list.IsReadOnly )
							{
								// Lock handling collection changed operation.
								// 
								_isInternalCollectionOperation = true;

								list.Remove( dataItem );

								_isInternalCollectionOperation = false;
							}
						}

						if ( _nodeChildrenItemsSourcesReverse.ContainsKey( newSourceNode ) )
						{
							FastItemsSource fastItemsSource = _nodeChildrenItemsSourcesReverse[newSourceNode];
							IList list = fastItemsSource.ItemsSource as IList;

							if ( null != list && ! list.IsReadOnly )
							{
								// Lock handling collection changed operation.
								// 
								_isInternalCollectionOperation = true;

								list.Add( dataItem );

								_isInternalCollectionOperation = false;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the Children case, but the lists hold node keys instead of data items, and
		/// the lists come from _nodeChildKeysCollectionsReverse.
		/// </summary>
		internal void UpdateChildKeysOriginConnection(DiagramConnection connection, DiagramNode previousNode, DiagramConnectionHandleType side)
		{
			// Child-Keys-Origin connections are one to many and are used where a node may have
			// multiple connections coming out of it and the child nodes are defined within
			// the 'collection of keys' objects corresponding to the nodes. When moving
			// these connections, we have to update the collections to reflect this change in the
			// connections. That's done here.
			// --------------------------------------------------------------------------------
			if ( connection.Origin == ConnectionOrigin.ChildKeys )
			{
				if ( side == DiagramConnectionHandleType.End )
				{
					DiagramNode sourceNode = connection.StartNode;

					DiagramNode oldNode = previousNode;
					DiagramNode newNode = connection.EndNode;

					if ( oldNode == newNode )
						return;

					if ( null != sourceNode && null != oldNode )
					{
						object oldDataItem = oldNode.Key;
						object newDataItem = newNode.Key;

						FastItemsSource fastItemsSource = null;

						if ( _nodeChildKeysCollectionsReverse.TryGetValue( sourceNode, out fastItemsSource ) )
						{
							IList list = fastItemsSource.ItemsSource as IList;

							if ( null != list && ! list.IsReadOnly )
							{
								// Lock handling collection changed operation.
								// 
								_isInternalCollectionOperation = true;

								// The old end's key is swapped for the new end's key. The new key
								// is appended at the end of the list.
								list.Remove( oldDataItem );
								list.Add( newDataItem );

								_isInternalCollectionOperation = false;
							}
						}
					}
				}
				else if ( DiagramConnectionHandleType.Start == side )
				{
					DiagramNode oldNode = previousNode;
					DiagramNode newNode = connection.EndNode;
					DiagramNode newSourceNode = connection.StartNode;

					if ( oldNode == newSourceNode )
						return;

					if ( null != oldNode && null != newNode && null != newSourceNode )
					{
						object dataItem = newNode.Key;

						FastItemsSource oldNodeFastItemsSource = null;

						if ( _nodeChildKeysCollectionsReverse.TryGetValue( oldNode, out oldNodeFastItemsSource ) )
						{
							IList list = oldNodeFastItemsSource.ItemsSource as IList;

							if ( null != list && !list.IsReadOnly )
							{
								_isInternalCollectionOperation = true;

								list.Remove( dataItem );

								_isInternalCollectionOperation = false;
							}
						}

						FastItemsSource newSourceNodeFastItemsSource = null;

						if ( _nodeChildKeysCollectionsReverse.TryGetValue( newSourceNode, out newSourceNodeFastItemsSource ) )
						{
							IList list = newSourceNodeFastItemsSource.ItemsSource as IList;

							if ( null != list && !list.IsReadOnly )
							{
								// Lock handling collection changed operation.
								// 
								_isInternalCollectionOperation = true;

								list.Add( dataItem );

								_isInternalCollectionOperation = false;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// True only when the node has a children source whose ItemsSource is a writable IList. A
		/// null node or an unknown node gives false.
		/// </summary>
		internal bool CheckIfNodeChildrenSupportAddRemove(DiagramNode node)
		{
			FastItemsSource fastItemsSource = null;
			if ( null != node && _nodeChildrenItemsSourcesReverse.TryGetValue( node, out fastItemsSource ) )
			{
				IList list = fastItemsSource.ItemsSource as IList;
				if ( null != list && !list.IsReadOnly )
					return true;
			}

			return false;
		}

		/// <summary>
		/// The same test as for children, applied to the node's child-keys collection.
		/// </summary>
		internal bool CheckIfNodeChildKeysSupportAddRemove(DiagramNode node)
		{
			FastItemsSource fastItemsSource = null;
			if ( null != node && _nodeChildKeysCollectionsReverse.TryGetValue( node, out fastItemsSource ) )
			{
				IList list = fastItemsSource.ItemsSource as IList;
				if ( null != list && !list.IsReadOnly )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Does nothing until IsValid passes. When the render is dirty, queued bound changes are
		/// applied and presenters are rebuilt before layout. The flag is then cleared, so later
		/// calls only measure and arrange.
		/// </summary>
		internal void ArrangeDiagram( )
		{
            if ( ! this.IsValid() )
                return;

			if ( this.IsRenderDirty )
			{
				this.InitializeBoundsValues();

				this.ClearPresenters();
				this.CreatePresenters();

				this.IsRenderDirty = false;
			}

			this.MeasureAndArrangeNodes();

            this.View.ArrangeCompleted();
		}

		#region UpdateZIndex

		/// <summary>
		/// An item in view is taken out of the drawing panel and inserted again at its z position.
		/// That insert's z-index is handed to the preview item. An item out of view passes null.
		/// </summary>
		internal void UpdateZIndex(DiagramItem item)
		{
			int? containerZIndex = null;

			if ( item.IsInView )
			{
				View.DrawingPanel.Children.Remove(item);
				containerZIndex = this.AddContainerInZIndex(item);
			}

			this.AddPreviewItemInZIndex(item, containerZIndex);
		}

		#endregion // UpdateZIndex

		#region InitializeBoundsValues

		/// <summary>
		/// Applies the queued removals before the queued additions to the BoundsManager, then
		/// recalculates the world rect from the updated edges.
		/// </summary>
		private void InitializeBoundsValues()
		{
            if (this.BoundsManager == null)
            {
                this.BoundsManager = new BoundsManager();
            }

			List<BoundIndexes> boundsIndexesToRemove = new List<BoundIndexes>(_itemsToRemove.Count);

            foreach (DiagramItem item in _itemsToRemove)
            {
				BoundIndexes boundsIndexes = item.BoundIndexes;
				if ( null != boundsIndexes )
					boundsIndexesToRemove.Add( boundsIndexes );
            }

			this.BoundsManager.RemoveBoundsIndexesRange( boundsIndexesToRemove );
			// Items are detached from their BoundIndexes after the range removal, so no removed
			// item still points at an entry that is gone.
			foreach ( DiagramItem diagramItem in _itemsToRemove )
				diagramItem.BoundIndexes = null;

			_itemsToRemove.Clear();

			List<BoundIndexes> boundsIndexesToAdd = new List<BoundIndexes>();
            // Also insert connection or node item bounds.
            foreach (DiagramItem item in _itemsToAdd)
            {
                // Each queued item gets a new BoundIndexes, which replaces any entry it held
                // before.
                BoundIndexes itemBoundIndexes = new BoundIndexes( item );
                item.BoundIndexes = itemBoundIndexes;
                boundsIndexesToAdd.Add( itemBoundIndexes );
            }

			this.BoundsManager.InsertBoundsIndexesRange( boundsIndexesToAdd );

            // Calculate World Area
            RecalculateWorldRect();
		}

		#endregion // InitializeBoundsValues

		/// <summary>
		/// Moves each selected item by the offset. A cancelled Moving event skips only that item,
		/// and the rest still move. Moved events carry the position from before the move and the
		/// position after it.
		/// </summary>
		internal void MoveSelectedDiagramItems(double offsetX, double offsetY)
		{
			foreach ( DiagramItem diagramItem in (Infragistics.Collections.CollectionBase<DiagramItem>)this.SelectedItems )
			{
                #region Fire moving/moved events

                DiagramNode node = diagramItem as DiagramNode;
                Point srcPosition = new Point ( );
                Point dstPosition = new Point();

                if (node != null)
                {
                    srcPosition = node.Position;
                    // The target is the current position plus the offset; for example, (10, 20)
                    // moved by (-5, 0) gives (5, 20).
                    dstPosition = new Point(node.Position.X, node.Position.Y);
                    dstPosition.Offset(offsetX, offsetY);
                    DiagramNodeMovingEventArgs diagramNodeMovingEventArgs = new DiagramNodeMovingEventArgs(node, srcPosition, dstPosition);
                    RaiseNodeMoving(diagramNodeMovingEventArgs);

                    if (diagramNodeMovingEventArgs.Cancel)
                    {
                        continue;
                    }
                }

                Point startPosition;
                Point endPosition;
                Point srcStartPosition = new Point();
                Point srcEndPosition = new Point();
                DiagramConnection connection = diagramItem as DiagramConnection;
                // The connection Moving event is raised only when SimulateMove reports a result.
                // The simulated end positions let handlers see where the ends would go before
                // anything moves.
                if (connection != null && connection.SimulateMove(offsetX, offsetY, out startPosition, out endPosition))
                {
                    srcStartPosition = connection.StartPosition;
                    srcEndPosition = connection.EndPosition;
                    DiagramConnectionMovingEventArgs diagramConnectionMovingEventArgs = new DiagramConnectionMovingEventArgs(connection, connection.StartPosition, connection.EndPosition, startPosition, endPosition);
                    RaiseConnectionMoving(diagramConnectionMovingEventArgs);

                    if (diagramConnectionMovingEventArgs.Cancel)
                    {
                        continue;
                    }
                }

				diagramItem.Move(offsetX, offsetY);

                if (node != null)
                {
					RaiseNodeMoved(new DiagramNodeMovedEventArgs(node, srcPosition, node.Position));
                }

                if (connection != null)
                {
					RaiseConnectionMoved(new DiagramConnectionMovedEventArgs(connection, srcStartPosition, srcEndPosition, connection.StartPosition, connection.EndPosition));
                }

                #endregion
			}
		}

        /// <summary>
        /// Moves the selected items using the arrow keys.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
		internal bool HandleKeyDown(Key key)
		{
			// Arrow keys move by 5 units, or by 1 with Shift held. For example, Shift+Left moves
			// the selection by (-1, 0). True is returned only for arrow keys.
			bool isShiftDown = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;

			double offset = 5;

			if ( isShiftDown )
				offset = 1;

			if ( key == Key.Left || key == Key.Right || key == Key.Up || key == Key.Down )
			{
				// If the item is being moved by the mouse then we can't start another
				// transaction for moving with keyboard.
				// 
				if ( null == _itemsMovingTransaction )
				{
					_itemsMovingTransaction = StartUndoTransaction( GetString("MoveAction"), GetString("MoveActionLongDescription") );
				}

				// The options pane is closed before the move and repositioned afterwards, so it
				// follows the moved selection.
				if ( this.View.OptionsPanePopup.IsOpen )
					this.View.OptionsPanePopup.IsOpen = false;

				if (key == Key.Left)
					this.MoveSelectedDiagramItems(-offset, 0);
				else if (key == Key.Right)
					this.MoveSelectedDiagramItems(offset, 0);
				else if (key == Key.Up)
					this.MoveSelectedDiagramItems(0, -offset);
				else if (key == Key.Down)
					this.MoveSelectedDiagramItems(0, offset);

			    RepositionOptionsPane();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Takes the first Top and Left values as minimums and the last Bottom and Right values as
		/// maximums. For example, tops [10, 40], lefts [5], bottoms [60, 90] and rights [120] give
		/// a rect from (5, 10) to (120, 90). An empty edge list counts as 0.
		/// </summary>
		internal void RecalculateWorldRect()
		{
			BoundsManager boundsManger = this.BoundsManager;
			if ( null == boundsManger )
				return;

			double minTop = 0f;
			double minLeft = 0f;
			double maxBottom = 0f;
			double maxRight = 0f;

			ArrayList topValues = boundsManger.GetValues( EdgeType.Top );
			if ( topValues.Count > 0 )
				minTop = ( double )topValues[0];

			ArrayList leftValues = boundsManger.GetValues( EdgeType.Left );
			if ( leftValues.Count > 0 )
				minLeft = ( double )leftValues[0];

			ArrayList bottomValues = boundsManger.GetValues( EdgeType.Bottom );
			if ( bottomValues.Count > 0 )
				maxBottom = ( double )bottomValues[bottomValues.Count - 1];

			ArrayList rightValues = boundsManger.GetValues( EdgeType.Right );
			if ( rightValues.Count > 0 )
				maxRight = ( double )rightValues[rightValues.Count - 1];

			WorldRect = new Rect( new Point(minLeft, minTop), new Point(maxRight, maxBottom));
		}

		/// <summary>
		/// Only items whose bounds lie wholly inside rect are selected, not items that merely
		/// intersect it.
		/// </summary>
		internal void SelectItemsInRect(Rect rect)
		{
			if ( this.SelectionMode == DiagramSelectionMode.None )
				return;

			IEnumerable<DiagramItem> items = this.FindDiagramItemsInRect<DiagramItem>(rect);

			if (this.SelectionMode == DiagramSelectionMode.Single)
			{
				// In Single mode, only the first fully contained candidate is selected.
				var diagramItem = items.FirstOrDefault(i => RectUtil.Contains(rect, i.Bounds));

				if (diagramItem != null)
					this.SelectedItems.SelectItem(diagramItem, false);
			}
			else
			{
				// In multiple selection, every selection is made between BeginSelectionChange and
				// EndSelectionChange, grouping them into one change.
				this.SelectedItems.BeginSelectionChange();

				foreach (DiagramItem diagramItem in items)
				{
					if (RectUtil.Contains(rect, diagramItem.Bounds))
						this.SelectedItems.SelectItem(diagramItem, false);
				}

				this.SelectedItems.EndSelectionChange();
			}
		}

		/// <summary>
		/// Modifies the width and height of the specified rect to match the aspect ratio of the UIElement if it is valid.
		/// </summary>
		/// <param name="rect">Input rectangle.</param>
		/// <param name="adjustmentPriority">Enum value indicates which band should be kept at a fix size during the aspect ratio adjustments.</param>
		/// <returns></returns>
		internal Rect Adjust(Rect rect, AdjustmentPriority adjustmentPriority)
		{
			// An empty viewport skips the aspect fix, and the rect goes straight to FitRectInZoom.
			Rect viewportRect = this.ViewportRect;

			if (!viewportRect.IsEmpty)
			{
				#region Initializations

				double centerX = rect.Left + 0.5 * rect.Width;
				double centerY = rect.Top + 0.5 * rect.Height;

				double width = rect.Width;
				double height = rect.Height;

				#endregion // Initializations

				#region Override Priority

                #region Determine Priority

                // The four relative priorities resolve to Width or Height and recurse once. Best
                // compares vw*h with vh*w: a 800x400 viewport and a 100x100 rect give 2 > 1, so
                // Width is kept.
                if (adjustmentPriority == AdjustmentPriority.Biggest)
                {
                    return this.Adjust(rect, rect.Width > rect.Height ? AdjustmentPriority.Width : AdjustmentPriority.Height);
                }
                else if (adjustmentPriority == AdjustmentPriority.Smallest)
                {
                    return this.Adjust(rect, rect.Width > rect.Height ? AdjustmentPriority.Height : AdjustmentPriority.Width);
                }
                else if (adjustmentPriority == AdjustmentPriority.Best)
                {
                    return this.Adjust(rect, viewportRect.Width * height / (viewportRect.Height * width) > 1 ? AdjustmentPriority.Width : AdjustmentPriority.Height);
                }
                else if (adjustmentPriority == AdjustmentPriority.Worst)
                {
                    return this.Adjust(rect, viewportRect.Width * height / (viewportRect.Height * width) > 1 ? AdjustmentPriority.Height : AdjustmentPriority.Width);
                }

                #endregion // Determine Priority

				if ( AdjustmentPriority.Width == adjustmentPriority )
				{
					// Keeping width, height follows the viewport ratio. For an 800x400 viewport
					// and a 100x100 rect at (0,0), height becomes 50.
					height = width * viewportRect.Height / viewportRect.Width;
					rect.Height = height;
				}
				else if ( AdjustmentPriority.Height == adjustmentPriority )
				{
					width = height * viewportRect.Width / viewportRect.Height;
				}

				#endregion // Override Priority

				// The result stays centered on the original rect. In the example above, the center
				// (50, 50) gives (0, 25, 100, 50).
				rect = new Rect(
					centerX - 0.5 * width,
					centerY - 0.5 * height,
					width,
					height
				);
			}

			return this.FitRectInZoom(rect);
		}

		/// <summary>
		/// A connection whose node id is already registered is attached at once. Otherwise it waits
		/// under that id in the unresolved targets for the End handle, or in the unresolved sources
		/// for any other handle type.
		/// </summary>
		internal void RegisterConnection(DiagramConnection connection, DiagramConnectionHandleType connectionType)
		{
			Dictionary<object, List<DiagramConnection>> connectionPointsDictionary = ( connectionType == DiagramConnectionHandleType.End )
                ? _unresolvedConnectionTargets
                : _unresolvedConnectionSources;

			object nodeId = connection.GetNodeId(connectionType);

			DiagramNode diagramNode;
			if (_nodeIdsDictionary.TryGetValue(nodeId, out diagramNode))
			{
                connection.SetNode(diagramNode, connectionType);
			}
			else if (connectionPointsDictionary.ContainsKey(nodeId))
			{
				connectionPointsDictionary[nodeId].Add(connection);
			}
			else
			{
				connectionPointsDictionary.Add(nodeId, new List<DiagramConnection>(){connection});
			}
		}

	    /// <summary>
	    /// Drops a waiting connection under its old node id. A list holding one entry is removed as
	    /// a whole; a longer list loses just this connection. An id with no list is ignored.
	    /// </summary>
	    internal void UnregisterConnection(object oldNodeKey, DiagramConnection connection, DiagramConnectionHandleType connectionType)
	    {
            Dictionary<object, List<DiagramConnection>> connectionPointsDictionary = (connectionType == DiagramConnectionHandleType.End)
                ? _unresolvedConnectionTargets
                : _unresolvedConnectionSources;

            List<DiagramConnection> connections;

            if (connectionPointsDictionary.TryGetValue(oldNodeKey, out connections))
            {
                if (connections.Count == 1)
                {
                    connectionPointsDictionary.Remove(oldNodeKey);
                }
                else
                {
                    connectionPointsDictionary[oldNodeKey].Remove(connection);
                }
                
            }
            
	    }

	    /// <summary>
	    /// Registers the node under its key, then lets UpdateUnresolvedConnections attach
	    /// connections that were waiting for it.
	    /// </summary>
	    internal void RegisterNode(DiagramNode node)
        {
            _nodeIdsDictionary.Add(node.Key, node);
            UpdateUnresolvedConnections(node);
		}

		/// <summary>
		/// After a node's key changes, rewrites the key on every incoming and outgoing connection,
		/// then drops the registration under the previous id nodeId.
		/// </summary>
		internal void SynchronizeNodeKey( object nodeId, DiagramNode node )
		{
			object nodeKey = node.Key;

			foreach ( DiagramConnection connection in node.IncomingConnections )
			{
				connection.EndNodeKey = nodeKey;
			}

			foreach ( DiagramConnection connection in node.OutgoingConnections )
			{
				connection.StartNodeKey = nodeKey;
			}

			this.UnregisterNode(nodeId);
		}

		internal void UnregisterNode(object nodeKey)
		{
			_nodeIdsDictionary.Remove(nodeKey);
		}


		/// <summary>
		/// Clears the node registry and both unresolved connection maps together, so no waiting
		/// connection refers to a node that is gone.
		/// </summary>
		internal void ClearRegisteredItems()
		{
            _nodeIdsDictionary.Clear();
            _unresolvedConnectionSources.Clear();
            _unresolvedConnectionTargets.Clear();
		}

		/// <summary>
		/// A copy clones any item. A cut clones only items that may be deleted. Each clone is
		/// marked selected before it is queued in _copiedItems.
		/// </summary>
		internal void CopyItem( DiagramItem diagramItem, bool isCutOperation )
		{
			if ( null != diagramItem )
			{
				if ( ! isCutOperation || diagramItem.AllowDeleteResolved )
				{
					DiagramItem clone = diagramItem.Clone();
					// Select the clone of the copied item.
					// 
					clone.IsSelected = true;
					_copiedItems.Add(clone);
				}
			}
		}

		/// <summary>
		/// Returns a square of side 2*spacing centered on the point; for example, (10, 10) with
		/// spacing 3 gives (7, 7) to (13, 13).
		/// </summary>
		internal static Rect GetInflatedRectFromPoint(Point point, double spacing)
		{
			return new Rect( new Point( point.X - spacing, point.Y - spacing),
				new Point( point.X + spacing, point.Y + spacing ) );
		}

		/// <summary>
		/// Helper method for performing logic about when undo logging should be active.
		/// </summary>        
		internal bool IsUndoLoggingActive( bool clearUndoHistoryIfInactive = true )
		{
			// Logging needs all four conditions: no local suspension, undo enabled, an UndoManager
			// present, and the manager not suspended.
			bool active = !_suspendUndoLogging && IsUndoEnabled && this.UndoManager != null && !this.UndoManager.IsSuspended;

			if ( !active && clearUndoHistoryIfInactive )
			{
				// History is cleared only when undo itself is disabled. Inactivity caused by a
				// suspension keeps the history.
				if ( !IsUndoEnabled )
					ClearUndoRedoHistory( true );
			}

			return active;
		}

        /// <summary>
        /// Adds an undo unit based on a DependencyProperty.
        /// </summary>        
        internal void AddUndoPropertyChange( DependencyObject obj, DependencyPropertyChangedEventArgs args )
        {
            // Each AddUndo method builds its undo unit only while logging is active, so changes
            // made during a suspension are never recorded.
            if ( this.IsUndoLoggingActive() )
            {
				DiagramDependencyPropertyChangeUndoUnit undoUnit = new DiagramDependencyPropertyChangeUndoUnit(this, obj, args);
				this.UndoManager.AddChange(undoUnit);
            }
        }

        /// <summary>
        /// Adds an undo unit based on a specified property.
        /// </summary>
        internal void AddUndoPropertyChange<TOwner, TProperty>(TOwner obj, string propertyName, TProperty oldValue, TProperty newValue)
            where TOwner : class
        {
            if ( this.IsUndoLoggingActive() )
            {
				DiagramPropertyChangeUndoUnit<TOwner, TProperty> undoUnit = new DiagramPropertyChangeUndoUnit<TOwner, TProperty>(this, obj, propertyName, oldValue, newValue);                
                this.UndoManager.AddChange(undoUnit);
            }
        }

        /// <summary>
        /// Adds an undo unit that contains details on collection changes.
        /// </summary>
        internal void AddUndoCollectionChange<TItem>(ICollection<TItem> items, NotifyCollectionChangedEventArgs args)
        {
            if (this.IsUndoLoggingActive())
            {
				DiagramCollectionChangedUndoUnit<TItem> undoUnit = new DiagramCollectionChangedUndoUnit<TItem>(this, items, args);
                this.UndoManager.AddChange(undoUnit);
            }
        }

        /// <summary>
        /// Adds an undo unit that contains details on collection changes.
        /// </summary>
        internal void AddUndoCollectionChange<TItem>(ICollection<TItem> collection, NotifyCollectionChangedAction action, TItem[] items, int index)
        {
            if (this.IsUndoLoggingActive())
            {
				DiagramCollectionChangedUndoUnit<TItem> undoUnit = new DiagramCollectionChangedUndoUnit<TItem>(this, collection, action, items, index);
                this.UndoManager.AddChange(undoUnit);
            }
        }

		/// <summary>
		/// Starts a new undo transaction.
		/// </summary>
		internal UndoTransaction StartUndoTransaction(string description, string detailedDescription)
		{
            // Returns null when logging is inactive or a rollback is running, so that undoing does
            // not open nested transactions. Callers must accept a null transaction.
            if (this.IsUndoLoggingActive() && !this.UndoManager.IsPerformingRollback)
            {
                return this.UndoManager.StartTransaction(description, detailedDescription);
            }
            return null;
		}

		internal void HideOptionsPaneButton( )
		{
			// Collapsed removes the button from layout instead of only hiding it.
			View.OptionsPaneButton.Visibility = Visibility.Collapsed;
		}

		#endregion //Private Methods
		#endregion // Methods
    }
}
