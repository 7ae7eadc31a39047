/*
 * Keeps the diagram's nodes, child connections, connection points and connections in step with
 * bound data collections. Each bound collection is wrapped in a FastItemsSource whose weak
 * collection-change and property-change callbacks route into Insert and Remove methods. These add
 * or remove DiagramItems through InternalAddItem and InternalRemoveItem, so Items sees them as
 * internal changes. Shared dictionaries map data items to generated nodes and connections, child
 * collections to parent nodes and back, and count how many sources hold each node or key, so a
 * node leaves the diagram only when no source counts it. Removed nodes are parked in
 * _notAddedNodes and reused if the same data item comes back, and node definitions chosen by
 * runtime type decide which member paths are read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Reflection;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.Undo;
using System.Windows.Input;

namespace Infragistics.Controls.Charts
{
    public partial class XamDiagram : Control, IOverviewPlusDetailControl, INotifyPropertyChanged
    {
		#region Methods

		#region Private Members

        #region Create Nodes from Source

        /// <summary>
        /// Translates a change in a node collection into node updates: Add inserts, Remove removes,
        /// and Replace removes the old items before inserting the new ones. Reset removes whatever
        /// the wrapper itself enumerates and then reinserts from its current ItemsSource. Any other
        /// action changes no nodes.
        /// </summary>
        private void NodeItemsSourceWeakCollectionChanged(IFastItemsSource fastItemsSource, object sender,
            NotifyCollectionChangedEventArgs args)
        {
            var itemSource = (FastItemsSource)fastItemsSource;
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    InsertNodes(itemSource, args.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveNodes(itemSource, args.OldItems);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    RemoveNodes(itemSource, args.OldItems);
                    InsertNodes(itemSource, args.NewItems);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    RemoveNodes(itemSource, itemSource);
                    InsertNodes(itemSource, itemSource.ItemsSource);
                    break;
            }

            (fastItemsSource as FastItemsSource).OnItemsSourceEventProxyWeakCollectionChanged(fastItemsSource, sender, args);
        }

        /// <summary>
        /// Reacts to a property change on a data item that already backs a node; the _createdNodes
        /// indexer throws if the sender has no node. The property name is compared with the node
        /// definition's children, child keys and key paths, in that order, and only the first match
        /// is handled.
        /// </summary>
        private void PropertyChangedWeakCollectionChanged(IFastItemsSource fastItemsSource, object sender,
            PropertyChangedEventArgs args)
        {
            var sourceNode = _createdNodes[sender];
            if (args.PropertyName == sourceNode.NodeDefinition.ChildrenMemberPath)
            {
                // The old children collection is torn down first: its nodes are removed and both
                // mappings are dropped, so that AddNodeItemsSource can register the new collection
                // for the same parent without a duplicate key.
                if (_nodeChildrenItemsSourcesReverse.ContainsKey(sourceNode))
                {
                    var previousChildrenItemsSource = _nodeChildrenItemsSourcesReverse[sourceNode];
                    RemoveNodes(previousChildrenItemsSource, previousChildrenItemsSource);
                    _nodeChildrenItemsSourcesReverse.Remove(sourceNode);
                    _nodeChildrenItemsSourcesForward.Remove(previousChildrenItemsSource);
                }

                // The new value is read by reflection from the sender under the changed property
                // name; a null value leaves the node with no children collection.
                var newValue = new FastReflectionHelper(false, args.PropertyName).GetPropertyValue(sender);
                var newItemsSource = newValue as IEnumerable;
                if (newValue != null)
                {
                    AddNodeItemsSource(sourceNode, newItemsSource);
                }
                return;
            }
            else if (args.PropertyName == sourceNode.NodeDefinition.ChildKeysMemberPath)
            {
                // Mirrors the children branch: the old key collection's connections and counts are
                // released before the new collection is registered under the same parent.
                if (_nodeChildKeysCollectionsReverse.ContainsKey(sourceNode))
                {
                    var previousChildKeysCollection = _nodeChildKeysCollectionsReverse[sourceNode];
                    RemoveChildNodesByKeys(sourceNode, previousChildKeysCollection);
                    _nodeChildKeysCollectionsReverse.Remove(sourceNode);
                    _nodeChildKeysCollectionsForward.Remove(previousChildKeysCollection);
                }

                var newItemsSource = new FastReflectionHelper(false, args.PropertyName).GetPropertyValue(sender) as IEnumerable;
                if (newItemsSource != null)
                {
                    AddChildKeysItemsSource(sourceNode, newItemsSource);
                }
				
                return;
            }
            else if (args.PropertyName == sourceNode.NodeDefinition.KeyMemberPath)
            {
                var newKey = new FastReflectionHelper(false, args.PropertyName).GetPropertyValue(sender);
                if (newKey != null)
                {
                    sourceNode.Key = newKey;
                }
            }
        }

        /// <summary>
        /// Adds or reuses one node per non-null item and records that this source holds it. A node
        /// already in _createdNodes is reused as is, a parked node is moved back from
        /// _notAddedNodes into the diagram, and otherwise a new node is created with the item as
        /// Content. When the source is a node's children collection, a child connection from that
        /// parent is also added.
        /// </summary>
        private void InsertNodes(FastItemsSource fastItemsSource, IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item == null)
                {
                    continue;
                }

                DiagramNode node = null;
                if (_createdNodes.ContainsKey(item))
                {
                    node = _createdNodes[item];
                }
                else if (_notAddedNodes.ContainsKey(item))
                {
                    node = _notAddedNodes[item];
                    _notAddedNodes.Remove(item);
                    _createdNodes.Add(item, node);
                    this.InternalAddItem(node);
                }
                else
                {
                    node = new DiagramNode { Content = item };
                    _createdNodes.Add(item, node);
                    this.InternalAddItem(node);
                }

                node.IsItemsSourceGenerated = true;
                node.HasDataItem = true;

                // The definition is assigned only once per life of the node; RemoveNodes clears it
                // before parking, so a revived node reads its key, children and templates again
                // here.
                if (node.NodeDefinition == null)
                {
                    AssignNodeDefinition(node, item);
                }

                #region Maintain Node Containing ItemsSource Collection

                // Counts how many times each source holds the node. Example: an item listed twice
                // in the root source and once in a parent's children gives {root: 2, children: 1},
                // and it takes three removals before the node can leave the diagram.
                if (_nodeContainingItemsSources.ContainsKey(node))
                {
                    if (_nodeContainingItemsSources[node].ContainsKey(fastItemsSource))
                    {
                        _nodeContainingItemsSources[node][fastItemsSource]++;
                    }
                    else
                    {
                        _nodeContainingItemsSources[node].Add(fastItemsSource, 1);
                    }
                }
                else
                {
                    _nodeContainingItemsSources.Add(node, new Dictionary<FastItemsSource, int>
                    {
                        {fastItemsSource,1}
                    });
                }

                #endregion //Maintain Node Containing ItemsSource Collection

                #region Node Children

                // Only children collections produce connections here, and none are made during an
                // internal collection operation.
                if (!_isInternalCollectionOperation &&
                    _nodeChildrenItemsSourcesForward.ContainsKey(fastItemsSource))
                {
                    var parentNode = _nodeChildrenItemsSourcesForward[fastItemsSource];
                    var childConnection = new DiagramConnection
                    {
                        StartNode = parentNode,
                        EndNode = node,
                        IsItemsSourceGenerated = true,
                        HasDataItem = false,
                        Origin = ConnectionOrigin.Children
                    };

                    // The definition is chosen before the connection is added, while both
                    // StartNode and EndNode are already set.
                    AssignHierarchicalConnectionDefinition(childConnection);

                    this.InternalAddItem(childConnection);
                }

                #endregion //Node Children
            }
        }

        /// <summary>
        /// Releases the given items from a source, removing the connections that the source implied
        /// and, once a node is held by no source, the node itself together with its children. Each
        /// item must have been counted by InsertNodes, because the counter dictionaries are read by
        /// indexer.
        /// </summary>
        private void RemoveNodes(FastItemsSource fastItemsSource, IEnumerable items)
        {
            // Computed once, before the loop, so that recursive removals of children cannot change
            // how this source is treated.
            var isChildCollection = _nodeChildrenItemsSourcesForward.ContainsKey(fastItemsSource);
            foreach (var item in items)
            {
                if (item != null && _createdNodes.ContainsKey(item))
                {
                    var node = _createdNodes[item];

                    #region Node children
                    if (isChildCollection)
                    {
                        if (!this._isInternalCollectionOperation)
                        {
                            var parentNode = _nodeChildrenItemsSourcesForward[fastItemsSource];
                            var childConnection = node.IncomingConnections.FirstOrDefault(
                                c => c.StartNode == parentNode && c.Origin == ConnectionOrigin.Children);

                            if (childConnection != null)
                            {
                                this.InternalRemoveItem(childConnection);
                            }
                        }
                    }
                    #endregion //Node children
                    else if (fastItemsSource == this._rootNodesFastItemsSource)
                    {
                        // For the root source, connections not backed by a ConnectionsSource item
                        // (no Content, or Content not in _createdConnections) are removed. The
                        // list is copied first and walked backwards, so removing items does not
                        // disturb the enumeration of the node's connection list.
                        var orphanInConnections = node.IncomingConnections.Where(c => c.Content == null || !this._createdConnections.ContainsKey(c.Content)).ToList();
                        for (int i = orphanInConnections.Count - 1; i >= 0; i--)
                        {
                            var orphanConnection = orphanInConnections[i];
                            this.InternalRemoveItem(orphanConnection);
                        }

                        var orphanOutConnections = node.OutgoingConnections.Where(c => c.Content == null || !this._createdConnections.ContainsKey(c.Content)).ToList();
                        for (int i = orphanOutConnections.Count - 1; i >= 0; i--)
                        {
                            var orphanConnection = orphanOutConnections[i];
                            this.InternalRemoveItem(orphanConnection);
                        }
                    }

                    #region Maintain Node Containing ItemsSource Collection

                    // Decrements this source's count for the node and drops the entry at zero; an
                    // empty map means no source holds the node any more.
                    _nodeContainingItemsSources[node][fastItemsSource]--;
                    if (_nodeContainingItemsSources[node][fastItemsSource] == 0)
                    {
                        _nodeContainingItemsSources[node].Remove(fastItemsSource);
                    }
                    if (_nodeContainingItemsSources[node].Count <= 0)
                    {
                        _nodeContainingItemsSources.Remove(node);
                        // The node leaves the diagram only if the removal came from the root
                        // source or the root ItemsSource no longer contains the item, so a node
                        // still listed at root survives losing its last parent.
                        if (fastItemsSource == _rootNodesFastItemsSource || !_rootNodesFastItemsSource.ItemsSource.Cast<object>().Contains(item))
                        {
                            // Children are removed first by a recursive call, which decrements
                            // their own counts, so a child still held by another source or the
                            // root stays in the diagram.
                            if (_nodeChildrenItemsSourcesReverse.ContainsKey(node))
                            {
                                var childrenCollection = _nodeChildrenItemsSourcesReverse[node];
                                RemoveNodes(childrenCollection, childrenCollection.ContentsAsIList());
                                _nodeChildrenItemsSourcesForward.Remove(childrenCollection);
                                _nodeChildrenItemsSourcesReverse.Remove(node);
                            }
                            // Clearing the definition makes InsertNodes run AssignNodeDefinition
                            // again if this item returns.
                            node.NodeDefinition = null;

                            // The node is parked before it leaves Items, so a later insert of the
                            // same data item reuses this node instead of creating another one.
                            _notAddedNodes.Add(item, node);
                            this.InternalRemoveItem(node);
                            _createdNodes.Remove(item);

                            if (_nodeChildrenItemsSourcesReverse.ContainsKey(node))
                            {
                                var childrenCollection = _nodeChildrenItemsSourcesReverse[node];
                                _nodeChildrenItemsSourcesReverse.Remove(node);
                                _nodeChildrenItemsSourcesForward.Remove(childrenCollection);
                            }
                            // Drops the parent's child-keys collection mapping so that a revived
                            // node can register a new one.
                            if (_nodeChildKeysCollectionsReverse.ContainsKey(node))
                            {
                                var childKeysCollection = _nodeChildKeysCollectionsReverse[node];
                                _nodeChildKeysCollectionsReverse.Remove(node);
                                _nodeChildKeysCollectionsForward.Remove(childKeysCollection);
                            }
                        }
                    }

                    #endregion //Maintain Node Containing ItemsSource Collection
                }
            }
        }

        /// <summary>
        /// Each generated item is added inside the IsInternalOperation flag, which is set only for
        /// the length of the Add call.
        /// </summary>
        private void InternalAddItem(DiagramItem item)
        {
            Items.IsInternalOperation = true;
            Items.Add(item);
            Items.IsInternalOperation = false;
        }

        private void InternalRemoveItem(DiagramItem item)
        {
            Items.IsInternalOperation = true;
            Items.Remove(item);
            Items.IsInternalOperation = false;
        }

        private void InternalClearItems()
        {
            Items.IsInternalOperation = true;
            Items.Clear();
            Items.IsInternalOperation = false;
        }

        #endregion //Create Nodes from Source

        #region Create Nodes from Keys

        /// <summary>
        /// Both mappings are registered before InsertChildNodesByKeys runs, because that method
        /// reads the reverse mapping for the parent node by indexer. The weak collection callback
        /// is set after ItemsSource, and no property-change callback is wired for key collections.
        /// </summary>
        private void AddChildKeysItemsSource(DiagramNode parentNode, IEnumerable itemsSource)
        {
            var childKeysFastItemsSource = new FastItemsSource();
            _nodeChildKeysCollectionsForward.Add(childKeysFastItemsSource, parentNode);
            _nodeChildKeysCollectionsReverse.Add(parentNode, childKeysFastItemsSource);
            childKeysFastItemsSource.Dispatcher = this.Dispatcher;
            childKeysFastItemsSource.ItemsSource = itemsSource;
            childKeysFastItemsSource.ItemsSourceEventProxy.WeakCollectionChanged =
                ChildKeysItemsSourceWeakCollectionChanged;
            this.InsertChildNodesByKeys(parentNode, itemsSource);
        }

        /// <summary>
        /// Same action mapping as for node collections, but applied to keys of a single parent,
        /// which is found through the forward mapping; a wrapper that has no registered parent
        /// throws here.
        /// </summary>
        private void ChildKeysItemsSourceWeakCollectionChanged(IFastItemsSource fastItemsSource, object sender,
            NotifyCollectionChangedEventArgs args)
        {
            var itemsSource = (FastItemsSource)fastItemsSource;
            var parentNode = _nodeChildKeysCollectionsForward[itemsSource];
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    InsertChildNodesByKeys(parentNode, args.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveChildNodesByKeys(parentNode, args.OldItems);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    RemoveChildNodesByKeys(parentNode, args.OldItems);
                    InsertChildNodesByKeys(parentNode, args.NewItems);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    RemoveChildNodesByKeys(parentNode, itemsSource);
                    InsertChildNodesByKeys(parentNode, itemsSource.ItemsSource);
                    break;
            }
        }

        /// <summary>
        /// For each non-null key, counts this parent's key collection against the key and adds a
        /// ChildKeys connection from the parent's key to that key. Example: key 7 listed by two
        /// parents gives {A: 1, B: 1} under 7, and listing it twice in A gives {A: 2}.
        /// </summary>
        private void InsertChildNodesByKeys(DiagramNode node, IEnumerable keys)
        {
            foreach (var key in keys)
            {
                if (key == null)
                {
                    continue;
                }
                var childKeysFastItemsSource = _nodeChildKeysCollectionsReverse[node];
                Dictionary<FastItemsSource, int> itemsSourcesCounter = null;

                #region Maintain Key Containing ItemsSource Collection

                if (_keyContainingItemsSources.TryGetValue(key, out itemsSourcesCounter))
                {
                    if (itemsSourcesCounter.ContainsKey(childKeysFastItemsSource))
                    {
                        itemsSourcesCounter[childKeysFastItemsSource]++;
                    }
                    else
                    {
                        itemsSourcesCounter.Add(childKeysFastItemsSource, 1);
                    }
                }
                else
                {
                    _keyContainingItemsSources.Add(key, new Dictionary<FastItemsSource, int> { { childKeysFastItemsSource, 1 } });
                }

                #endregion //Maintain Key Containing ItemsSource Collection
                
                if (!_isInternalCollectionOperation)
                {
                    // The connection refers to its ends only by key, not by node reference, so the
                    // keys decide which nodes it joins.
                    var childConnection = new DiagramConnection
                    {
                        StartNodeKey = node.Key,
                        EndNodeKey = key,
                        Origin = ConnectionOrigin.ChildKeys,
                        IsItemsSourceGenerated = true,
                        HasDataItem = false,
                    };
                    this.InternalAddItem(childConnection);
                    // The definition is looked up after adding;
                    // AssignHierarchicalConnectionDefinition does nothing while StartNode or
                    // EndNode is still null.
                    this.AssignHierarchicalConnectionDefinition(childConnection);
                }
            }
        }

        /// <summary>
        /// Undoes InsertChildNodesByKeys for each non-null key: decrements the count, removes the
        /// entry at one, and drops the key once no collection holds it. The count for this
        /// collection is read by indexer, so the key must have been inserted through it.
        /// </summary>
        private void RemoveChildNodesByKeys(DiagramNode node, IEnumerable keys)
        {
            foreach (var key in keys)
            {
                if (key != null)
                {
                    var itemsSource = _nodeChildKeysCollectionsReverse[node];
                    Dictionary<FastItemsSource, int> itemsSourcesCounter = null;

                    #region Maintain Key Containing ItemsSource Collection

                    if (_keyContainingItemsSources.TryGetValue(key, out itemsSourcesCounter))
                    {
                        if (itemsSourcesCounter[itemsSource] > 1)
                        {
                            itemsSourcesCounter[itemsSource]--;
                        }
                        else
                        {
                            itemsSourcesCounter.Remove(itemsSource);
                        }
                        if (itemsSourcesCounter.Count == 0)
                        {
                            _keyContainingItemsSources.Remove(key);
                        }
                    }
                    #endregion //Maintain Key Containing ItemsSource Collection

                    if (!_isInternalCollectionOperation)
                    {
                        // Only the first outgoing ChildKeys connection whose end key equals this
                        // key is removed, so a key listed twice needs two removals. The comparison
                        // uses the key's own Equals.
                        var childConnection = node.OutgoingConnections.FirstOrDefault(c => c.Origin == ConnectionOrigin.ChildKeys && key.Equals(c.EndNodeKey));
                        if (childConnection != null)
                        {
                            this.InternalRemoveItem(childConnection);
                        }
                    }
                }
            }
        }

        #endregion //Create Nodes from Keys

		#region Private Methods

        /// <summary>
        /// Gives the node the first entry in NodeDefinitions whose TargetType accepts the item's
        /// runtime type, so order matters. Example: with definitions for Person and then Employee,
        /// where Employee derives from Person, an Employee item gets the Person definition. From
        /// that definition it reads the key, the children collection, the child-keys collection,
        /// the connection points and the display templates.
        /// </summary>
        private void AssignNodeDefinition(DiagramNode node, object dataItem)
        {
            if (dataItem == null)
            {
                return;
            }

            var dataItemType = dataItem.GetType();

            foreach (var nodeDefinition in NodeDefinitions)
            {
                if (nodeDefinition.TargetType != null
                    && nodeDefinition.TargetType.IsAssignableFrom(dataItemType))
                {
                    node.NodeDefinition = nodeDefinition;

                    // A missing or null key leaves any existing Key on the node unchanged.
                    if (!string.IsNullOrEmpty(nodeDefinition.KeyMemberPath))
                    {
                        var key = new FastReflectionHelper(false, nodeDefinition.KeyMemberPath).GetPropertyValue(dataItem);
                        if (key != null)
                        {
                            node.Key = key;
                        }
                    }

                    if (!string.IsNullOrEmpty(nodeDefinition.ChildrenMemberPath))
                    {
                        var itemsSource = new FastReflectionHelper(false, nodeDefinition.ChildrenMemberPath).GetPropertyValue(dataItem) as IEnumerable;
                        if (itemsSource != null)
                        {
                            AddNodeItemsSource(node, itemsSource);
                        }
                    }

                    if (!string.IsNullOrEmpty(nodeDefinition.ChildKeysMemberPath))
                    {
                        var itemsSource = new FastReflectionHelper(false, nodeDefinition.ChildKeysMemberPath).GetPropertyValue(dataItem) as IEnumerable;
                        if (itemsSource != null)
                        {
                            AddChildKeysItemsSource(node, itemsSource);
                        }
                    }

                    if (!string.IsNullOrEmpty(nodeDefinition.ConnectionPointsMemberPath))
                    {
                        var itemsSource = new FastReflectionHelper(false, nodeDefinition.ConnectionPointsMemberPath).GetPropertyValue(dataItem) as IEnumerable;
                        if (itemsSource != null)
                        {
                            // A new connection point collection owned by this node is created
                            // before the points are added, because InsertConnectionPoints adds to
                            // node.ConnectionPoints.
                            node.ConnectionPoints = new DiagramConnectionPointCollection();
                            node.ConnectionPoints.OwnerNode = node;
                            AddConnectionPointsSource(node, itemsSource);
                        }
                    }

                    // Without a DisplayMemberPath, the node keeps its current display and edit
                    // templates.
                    if (string.IsNullOrEmpty(nodeDefinition.DisplayMemberPath))
                    {
                        break;
                    }

                    node.DisplayTemplate = GenerateContentTemplate(nodeDefinition.DisplayMemberPath);
                    node.EditTemplate = GenerateNodeEditTemplate(nodeDefinition.DisplayMemberPath);

                    break;
                }
            }
        }

        /// <summary>
        /// Builds a template with a wrapped, centred TextBlock bound one way to the given property
        /// path. Data-error validation is turned on only when SupportDataErrorInfo is set.
        /// </summary>
        private DataTemplate GenerateContentTemplate(string propertyName)
        {
			FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
			Binding binding = new Binding(propertyName) { Mode = BindingMode.OneWay };
            if (this.SupportDataErrorInfo)
            {
                binding.ValidatesOnDataErrors = true;
            }
			textBlockFactory.SetBinding(TextBlock.TextProperty, binding);
			textBlockFactory.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
			textBlockFactory.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Center);
			textBlockFactory.SetValue(TextBlock.MarginProperty, ADVANCED_FOCUS_TEXTBOX_MARGIN);
            textBlockFactory.AddHandler(TextBlock.LoadedEvent, (RoutedEventHandler)ContentTextBlockLoaded);

			return new DataTemplate
			{
                VisualTree = textBlockFactory
			};
        }

        /// <summary>
        /// The stored error template is applied only to a TextBlock that has no Style, so styled
        /// text blocks keep their own error display.
        /// </summary>
        private void ContentTextBlockLoaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            if (textBlock != null && this.SupportDataErrorInfo
                && textBlock.Style == null && _displayErrorTemplate != null)
            {
                textBlock.SetValue(Validation.ErrorTemplateProperty, _displayErrorTemplate);
            }
        }

        /// <summary>
        /// Builds the node edit template: a DiagramItemContentPanel, whose vertical alignment
        /// follows the nearest DiagramNode ancestor's VerticalContentAlignment, holding a Grid with
        /// an AdvancedFocusTextBox. The text box writes back to the data item on every text change
        /// because of the PropertyChanged trigger.
        /// </summary>
        private DataTemplate GenerateNodeEditTemplate(string propertyName)
        {
            var controlTemplateFactory = new FrameworkElementFactory(typeof(DiagramItemContentPanel));
            controlTemplateFactory.SetValue(DiagramItemContentPanel.MarginProperty, DIAGRAM_ITEM_CONTENT_PANEL_MARGIN);
            var controlStyleBinding = new Binding(Control.VerticalContentAlignmentProperty.Name)
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DiagramNode), 1)
            };
            controlTemplateFactory.SetBinding(FrameworkElement.VerticalAlignmentProperty, controlStyleBinding);

            var gridTemplateFactory = new FrameworkElementFactory(typeof(Grid));
            var textBoxFactory = new FrameworkElementFactory(typeof(AdvancedFocusTextBox));
            textBoxFactory.SetValue(TextBox.NameProperty, ADVANCED_FOCUS_TEXTBOX_NAME);
            textBoxFactory.SetValue(TextBox.MarginProperty, ADVANCED_FOCUS_TEXTBOX_MARGIN);
            textBoxFactory.SetValue(TextBox.TextAlignmentProperty, ADVANCED_FOCUS_TEXTBOX_TEXT_ALIGNMENT);
            textBoxFactory.SetValue(TextBox.OpacityProperty, ADVANCED_FOCUS_TEXTBOX_OPACITY);

            var binding = new Binding(propertyName) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
            if (this.SupportDataErrorInfo)
            {
                binding.ValidatesOnDataErrors = true;
            }

            textBoxFactory.SetBinding(TextBox.TextProperty, binding);

            gridTemplateFactory.AppendChild(textBoxFactory);
            controlTemplateFactory.AppendChild(gridTemplateFactory);

            return new DataTemplate
            {
                VisualTree = controlTemplateFactory
            };
        }

        /// <summary>
        /// Builds the connection edit template: a centred AdvancedFocusTextBox whose foreground is
        /// bound through the templated parent. Unlike the node template, it has no content panel
        /// and no data-error validation.
        /// </summary>
        private DataTemplate GenerateConnectionEditTemplate(string propertyName)
        {
            var textBoxFactory = new FrameworkElementFactory(typeof(AdvancedFocusTextBox));
            textBoxFactory.SetValue(TextBox.NameProperty, ADVANCED_FOCUS_TEXTBOX_NAME);
            textBoxFactory.SetValue(TextBox.MarginProperty, ADVANCED_FOCUS_TEXTBOX_MARGIN);
            textBoxFactory.SetValue(TextBox.TextAlignmentProperty, ADVANCED_FOCUS_TEXTBOX_TEXT_ALIGNMENT);
            textBoxFactory.SetValue(TextBox.VerticalAlignmentProperty, VerticalAlignment.Center);
            textBoxFactory.SetValue(TextBox.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            textBoxFactory.SetBinding(TextBox.ForegroundProperty, new Binding("TextElement.Foreground") { RelativeSource = RelativeSource.TemplatedParent });

            var binding = new Binding(propertyName) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };

            textBoxFactory.SetBinding(TextBox.TextProperty, binding);

            return new DataTemplate
            {
                VisualTree = textBoxFactory
            };
        }


        #endregion //Private Methods

        #region Create Connection Points

        /// <summary>
        /// The wrapper is mapped to the node before points are inserted, so collection changes
        /// raised later can find the owning node.
        /// </summary>
        private void AddConnectionPointsSource(DiagramNode node, IEnumerable itemsSource)
        {
            if (itemsSource != null)
            {
                var fastItemsSource = new FastItemsSource();
                _connectionPointCollections.Add(fastItemsSource, node);
                fastItemsSource.Dispatcher = this.Dispatcher;
                fastItemsSource.ItemsSource = itemsSource;
                fastItemsSource.ItemsSourceEventProxy.WeakCollectionChanged = ConnectionPointsSourceWeakCollectionChanged;
                fastItemsSource.ItemsSourceEventProxy.WeakPropertyChanged = this.ConnectionPointPropertyChangedWeakCollectionChanged;
                this.InsertConnectionPoints(node, itemsSource);
            }
        }

        /// <summary>
        /// Creates one DiagramConnectionPoint for each non-null item that has a matching
        /// ConnectionPointDefinition; items with no match are skipped and not tracked. Position is
        /// used only when the value is a boxed Point, and Name only when it is a non-empty string.
        /// </summary>
        private void InsertConnectionPoints(DiagramNode node, IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item != null)
                {
                    ConnectionPointDefinition connectionPointDefinition = this.ResolveConnectionPointDefinition(item);
                    if (connectionPointDefinition != null)
                    {
                        var diagramConnectionPoint = new DiagramConnectionPoint();
                        diagramConnectionPoint.ConnectionPointDefinition = connectionPointDefinition;

                        if (!string.IsNullOrEmpty(connectionPointDefinition.PositionMemberPath))
                        {
                            var position = new FastReflectionHelper(false, connectionPointDefinition.PositionMemberPath).GetPropertyValue(item) as Point?;
                            if (position.HasValue)
                            {
                                diagramConnectionPoint.Position = position.Value;
                            }
                        }

                        if (!string.IsNullOrEmpty(connectionPointDefinition.NameMemberPath))
                        {
                            var name = new FastReflectionHelper(false, connectionPointDefinition.NameMemberPath).GetPropertyValue(item) as string;
                            if (!string.IsNullOrEmpty(name))
                            {
                                diagramConnectionPoint.Name = name;
                            }
                        }

                        node.ConnectionPoints.Add(diagramConnectionPoint);
                        // Each data item can back only one point, since adding the same item twice
                        // to _createdConnectionPoints throws.
                        _createdConnectionPoints.Add(item, diagramConnectionPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Finds each point by its data item, takes it off the node and stops tracking the item.
        /// </summary>
        private void RemoveConnectionPoints(DiagramNode node, IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item != null)
                {
                    var diagramConnectionPoint = _createdConnectionPoints[item];
                    node.ConnectionPoints.Remove(diagramConnectionPoint);
                    _createdConnectionPoints.Remove(item);
                }
            }
        }

        /// <summary>
        /// The first definition whose TargetType accepts the item's runtime type wins; null means
        /// the item gets no connection point.
        /// </summary>
        private ConnectionPointDefinition ResolveConnectionPointDefinition(object dataItem)
        {
            var dataItemType = dataItem.GetType();
            foreach (var connectionPointDefinition in this.ConnectionPointDefinitions)
            {
                if (connectionPointDefinition.TargetType != null
                    && connectionPointDefinition.TargetType.IsAssignableFrom(dataItemType))
                {
                    return connectionPointDefinition;
                }
            }
            return null;
        }

        /// <summary>
        /// Same action mapping as for nodes, applied to the connection points of the node
        /// registered for this wrapper.
        /// </summary>
        private void ConnectionPointsSourceWeakCollectionChanged(IFastItemsSource fastItemsSource, object sender,
            NotifyCollectionChangedEventArgs args)
        {
            var itemSource = (FastItemsSource)fastItemsSource;
            var node = _connectionPointCollections[itemSource];
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    InsertConnectionPoints(node, args.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveConnectionPoints(node, args.OldItems);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    RemoveConnectionPoints(node, args.OldItems);
                    InsertConnectionPoints(node, args.NewItems);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    RemoveConnectionPoints(node, itemSource);
                    InsertConnectionPoints(node, itemSource.ItemsSource);
                    break;
            }
        }

        /// <summary>
        /// Updates the point backed by the sender when its name or position property changes. Empty
        /// names and values that are not a Point are ignored, and the name path is checked first if
        /// both paths are the same.
        /// </summary>
        private void ConnectionPointPropertyChangedWeakCollectionChanged(IFastItemsSource fastItemsSource, object sender,
            PropertyChangedEventArgs args)
        {
            var connectionPoint = _createdConnectionPoints[sender];
            var connectionPointDefinition = connectionPoint.ConnectionPointDefinition;
            if (args.PropertyName == connectionPointDefinition.NameMemberPath)
            {
                var name = new FastReflectionHelper(false, args.PropertyName).GetPropertyValue(sender) as string;
                if (!string.IsNullOrEmpty(name))
                {
                    connectionPoint.Name = name;
                }
            }
            else if (args.PropertyName == connectionPointDefinition.PositionMemberPath)
            {        
                var position = new FastReflectionHelper(false, args.PropertyName).GetPropertyValue(sender) as Point?;
                if (position.HasValue)
                {
                    connectionPoint.Position = position.Value;
                }
            }
         }

        #endregion //Create Connection Points

        #region Create Connections

        /// <summary>
        /// Picks a ConnectionDefinition whose start and end target types accept the runtime types
        /// of both nodes' Content. The loop does not stop at a match, so the last matching
        /// definition wins, unlike node definitions. Both nodes must have non-null Content, since
        /// its type is read.
        /// </summary>
        internal void AssignHierarchicalConnectionDefinition(DiagramConnection connection)
        {
            if (connection.StartNode == null || connection.EndNode == null)
            {
                return;
            }
            var startDataItemType = connection.StartNode.Content.GetType();
            var endDataItemType = connection.EndNode.Content.GetType();
            // Only entries that are ConnectionDefinition instances are considered.
            foreach (var connectionDefinition in this.ConnectionDefinitions.OfType<ConnectionDefinition>())
            {
                if (connectionDefinition.StartTargetType != null
                    && connectionDefinition.StartTargetType.IsAssignableFrom(startDataItemType)
                    && connectionDefinition.EndTargetType != null
                    && connectionDefinition.EndTargetType.IsAssignableFrom(endDataItemType))
                {
                    connection.ConnectionDefinition = connectionDefinition;
                }
            }
        }

        private void AddConnectionsSource()
        {
            var selectedItemsFastItemsSource = new FastItemsSource();
            // The wrapper is kept in _connectionsFastItemsSource; both callbacks are wired before
            // the existing connections are inserted.
            _connectionsFastItemsSource = selectedItemsFastItemsSource;
            selectedItemsFastItemsSource.Dispatcher = this.Dispatcher;
            selectedItemsFastItemsSource.ItemsSource = this.ConnectionsSource;
            selectedItemsFastItemsSource.ItemsSourceEventProxy.WeakCollectionChanged = ConnectionsSourceWeakCollectionChanged;
            selectedItemsFastItemsSource.ItemsSourceEventProxy.WeakPropertyChanged = ConnectionPropertyChangedWeakCollectionChanged;
            this.InsertConnections(selectedItemsFastItemsSource, this.ConnectionsSource);
        }

        private void ConnectionsSourceWeakCollectionChanged(IFastItemsSource fastItemsSource, object sender,
            NotifyCollectionChangedEventArgs args)
        {
            var itemSource = (FastItemsSource)fastItemsSource;
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    InsertConnections(itemSource, args.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveConnections(itemSource, args.OldItems);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    RemoveConnections(itemSource, args.OldItems);
                    InsertConnections(itemSource, args.NewItems);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset removes every connection tracked in _createdConnections, not just the
                    // wrapper's contents. The keys are copied with ToList first so
                    // RemoveConnections can change the dictionary while the keys are walked.
                    RemoveConnections(itemSource, _createdConnections.Select(kvp=>kvp.Key).ToList());
                    InsertConnections(itemSource, itemSource.ItemsSource);
                    break;
            }
        }

        /// <summary>
        /// Reuses, revives or creates one connection per non-null item, in the same way InsertNodes
        /// handles nodes. Origin, the generated flags and the definition are set again on every
        /// call, even for a connection already in the diagram.
        /// </summary>
        private void InsertConnections(FastItemsSource fastItemsSource, IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item == null)
                {
                    continue;
                }
                DiagramConnection connection = null;
                if (_createdConnections.ContainsKey(item))
                {
                    connection = _createdConnections[item];
                }
                else if (_notAddedConnections.ContainsKey(item))
                {
                    connection = _notAddedConnections[item];
                    _notAddedConnections.Remove(item);
                    _createdConnections.Add(item, connection);
                    
                    this.InternalAddItem(connection);
                }
                else
                {
                    connection = new DiagramConnection { Content = item };
                    _createdConnections.Add(item, connection);
                    this.InternalAddItem(connection);
                }
                connection.Origin = ConnectionOrigin.ConnectionsSource;
                connection.IsItemsSourceGenerated = true;
                connection.HasDataItem = true;
                AssignConnectionDefinition(connection, item);
            }
        }

        #endregion //Create Connections
        #endregion //Private Members
        #endregion //Methods
    }
}
