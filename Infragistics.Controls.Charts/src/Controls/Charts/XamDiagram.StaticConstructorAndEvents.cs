using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Collections;
using Infragistics.Controls;
using Infragistics.Controls.Primitives;
using Infragistics.Shared;
using System.Windows.Threading;
using Infragistics.Windows.Licensing;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Windows.Markup;
using System.Xml.Serialization;
using Infragistics.Serialization;
using Infragistics.Controls.Primitives;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.Controls.Primitives.Serialization;
using Infragistics.Windows.Themes;
using Infragistics.Themes;
using Infragistics.Undo;
using Infragistics.Windows.Controls.Primitives;
using Infragistics.Windows.DragDrop;

namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Diagram Control for visualizing a set of items that are laid out along a directed graph.
	/// </summary>
	public partial class XamDiagram 
        : Control,  IOverviewPlusDetailControl, INotifyPropertyChanged
	{
		static XamDiagram()
		{
			s_simpleCrossCursor = Infragistics.Windows.Utilities.LoadCursor(typeof(XamDiagram), "Cursors/SimpleCross.cur") ?? Cursors.Cross;
			s_magnifierCursor = Infragistics.Windows.Utilities.LoadCursor(typeof(XamDiagram), "Cursors/Magnifier.cur") ?? Cursors.Arrow;
			s_connectionDrawCursor = Infragistics.Windows.Utilities.LoadCursor(typeof(DiagramConnectionPointPresenter), "Cursors/ConnectionDraw.cur") ?? Cursors.Pen;

			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(ApplicationCommands.Copy, OnCopyCommandExecuted, OnCopyCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(ApplicationCommands.Paste, OnPasteCommandExecuted, OnPasteCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(ApplicationCommands.Cut, OnCutCommandExecuted, OnCutCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(ApplicationCommands.Delete, OnDeleteCommandExecuted, OnDeleteCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(ApplicationCommands.SelectAll, OnSelectAllCommandExecuted, OnSelectAllCommandCanExecute));

			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(DiagramCommands.EnterEditMode, OnEnterEditModeCommandExecuted, OnEnterEditModeCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(DiagramCommands.ExitEditMode, OnExitEditModeCommandExecuted, OnExitEditModeCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(DiagramCommands.ToggleEditMode, OnToggleEditModeCommandExecuted, OnToggleEditModeCommandCanExecute));
			CommandManager.RegisterClassInputBinding(typeof(XamDiagram), new KeyBinding(DiagramCommands.ToggleEditMode, new KeyGesture(Key.F2, ModifierKeys.None)));

			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(ApplicationCommands.Undo, OnUndoCommandExecute, OnUndoCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(ApplicationCommands.Redo, OnRedoCommandExecute, OnRedoCommandCanExecute));

			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(DiagramCommands.ShowOptionsPane, OnShowOptionsPaneCommandExecuted, OnShowOptionsPaneCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(DiagramCommands.CloseOptionsPane, OnCloseOptionsPaneCommandExecuted, OnCloseOptionsPaneCommandCanExecute));

			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(DiagramCommands.BringForward, OnBringForwardCommandExecuted, OnBringForwardCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(DiagramCommands.SendBackward, OnSendBackwardCommandExecuted, OnSendBackwardCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(DiagramCommands.BringToFront, OnBringToFrontCommandExecuted, OnBringToFrontCommandCanExecute));
			CommandManager.RegisterClassInputBinding(typeof(XamDiagram), new KeyBinding(DiagramCommands.BringToFront, new KeyGesture(Key.F, ModifierKeys.Control | ModifierKeys.Shift)));
			CommandManager.RegisterClassCommandBinding(typeof(XamDiagram), new CommandBinding(DiagramCommands.SendToBack, OnSendToBackCommandExecuted, OnSendToBackCommandCanExecute));
			CommandManager.RegisterClassInputBinding(typeof(XamDiagram), new KeyBinding(DiagramCommands.SendToBack, new KeyGesture(Key.B, ModifierKeys.Control | ModifierKeys.Shift)));

			Infragistics.Themes.ThemeManager.RegisterControl(typeof(XamDiagram));
		}

        #region Event Registration

		/// <summary>
		/// Identifies the <see cref="ItemAdding"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ItemAddingEvent =
			EventManager.RegisterRoutedEvent("ItemAdding", RoutingStrategy.Direct, typeof(EventHandler<DiagramItemAddingEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs before an item is added.
		/// </summary>
		public event EventHandler<DiagramItemAddingEventArgs> ItemAdding
		{
			add { AddHandler(ItemAddingEvent, value); }
			remove { RemoveHandler(ItemAddingEvent, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ItemAdded"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ItemAddedEvent =
			EventManager.RegisterRoutedEvent("ItemAdded", RoutingStrategy.Direct, typeof(EventHandler<DiagramItemAddedEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when an item has been added.
		/// </summary>
		public event EventHandler<DiagramItemAddedEventArgs> ItemAdded
		{
			add { AddHandler(ItemAddedEvent, value); }
			remove { RemoveHandler(ItemAddedEvent, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ItemRemoving"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ItemRemovingEvent =
			EventManager.RegisterRoutedEvent("ItemRemoving", RoutingStrategy.Direct, typeof(EventHandler<DiagramItemRemovingEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs before an item is removed.
		/// </summary>
		public event EventHandler<DiagramItemRemovingEventArgs> ItemRemoving
		{
			add { AddHandler(ItemRemovingEvent, value); }
			remove { RemoveHandler(ItemRemovingEvent, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ItemRemoved"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ItemRemovedEvent =
			EventManager.RegisterRoutedEvent("ItemRemoved", RoutingStrategy.Direct, typeof(EventHandler<DiagramItemRemovedEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when an item has been removed.
		/// </summary>
		public event EventHandler<DiagramItemRemovedEventArgs> ItemRemoved
		{
			add { AddHandler(ItemRemovedEvent, value); }
			remove { RemoveHandler(ItemRemovedEvent, value); }
		}

		/// <summary>
		/// Identifies the <see cref="SelectionChanged"/> routed event.
		/// </summary>
		public static readonly RoutedEvent SelectionChangedEvent =
			EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Direct, typeof(EventHandler<DiagramSelectionChangedEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when the controls selection has been changed.
		/// </summary>
		public event EventHandler<DiagramSelectionChangedEventArgs> SelectionChanged
		{
			add { AddHandler(SelectionChangedEvent, value); }
			remove { RemoveHandler(SelectionChangedEvent, value); }
		}

		internal void RaiseSelectionChanged(DiagramItem[] removedItems, DiagramItem[] addedItems)
		{
            SetSelectedDataItemsInternal();

			DiagramSelectionChangedEventArgs newArgs = new DiagramSelectionChangedEventArgs(removedItems, addedItems);

			newArgs.RoutedEvent = XamDiagram.SelectionChangedEvent;
			newArgs.Source = this;
			this.OnSelectionChanged(newArgs);
		
        }

		/// <summary>
		/// Raises the <see cref="XamDiagram.SelectionChangedEvent"/> RoutedEvent.
		/// </summary>
		/// <param name="args">An instance of EventArgs to use in raising the SelectionChangedEvent.</param>
		protected virtual void OnSelectionChanged(DiagramSelectionChangedEventArgs args)
		{
			this.RaiseEvent(args);
		}

		/// <summary>
		/// Identifies the <see cref="NodeMoving"/> routed event.
		/// </summary>
		public static readonly RoutedEvent NodeMovingEvent =
			EventManager.RegisterRoutedEvent("NodeMoving", RoutingStrategy.Direct, typeof(EventHandler<DiagramNodeMovingEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when a node is being moved.
		/// </summary>
		public event EventHandler<DiagramNodeMovingEventArgs> NodeMoving
		{
			add { AddHandler(NodeMovingEvent, value); }
			remove { RemoveHandler(NodeMovingEvent, value); }
		}

		internal void RaiseNodeMoving(DiagramNodeMovingEventArgs args)
		{
			args.RoutedEvent = NodeMovingEvent;
			args.Source = this;
			this.OnNodeMoving(args);
		}

		/// <summary>
		/// Raises the <see cref="XamDiagram.NodeMovingEvent"/> RoutedEvent.
		/// </summary>
		/// <param name="args">An instance of EventArgs to use in raising the NodeMovingEvent.</param>
		protected virtual void OnNodeMoving(DiagramNodeMovingEventArgs args)
		{
			this.RaiseEvent(args);
		}

		/// <summary>
		/// Identifies the <see cref="NodeMoved"/> routed event.
		/// </summary>
		public static readonly RoutedEvent NodeMovedEvent =
			EventManager.RegisterRoutedEvent("NodeMoved", RoutingStrategy.Direct, typeof(EventHandler<DiagramNodeMovedEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when a node has been moved.
		/// </summary>
		public event EventHandler<DiagramNodeMovedEventArgs> NodeMoved
		{
			add { AddHandler(NodeMovedEvent, value); }
			remove { RemoveHandler(NodeMovedEvent, value); }
		}

		internal void RaiseNodeMoved(DiagramNodeMovedEventArgs args)
		{
			args.RoutedEvent = NodeMovedEvent;
			args.Source = this;
			this.OnNodeMoved(args);
		}

		/// <summary>
		/// Raises the <see cref="XamDiagram.NodeMovedEvent"/> RoutedEvent.
		/// </summary>
		/// <param name="args">An instance of EventArgs to use in raising the NodeMovedEvent.</param>
		protected virtual void OnNodeMoved(DiagramNodeMovedEventArgs args)
		{
			this.RaiseEvent(args);
		}

		/// <summary>
		/// Identifies the <see cref="ConnectionMoving"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ConnectionMovingEvent =
			EventManager.RegisterRoutedEvent("ConnectionMoving", RoutingStrategy.Direct, typeof(EventHandler<DiagramConnectionMovingEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when a connection is being moved.
		/// </summary>
		public event EventHandler<DiagramConnectionMovingEventArgs> ConnectionMoving
		{
			add { AddHandler(ConnectionMovingEvent, value); }
			remove { RemoveHandler(ConnectionMovingEvent, value); }
		}

		internal void RaiseConnectionMoving(DiagramConnectionMovingEventArgs args)
		{
			args.RoutedEvent = ConnectionMovingEvent;
			args.Source = this;
			this.OnConnectionMoving(args);
		}

		/// <summary>
		/// Raises the <see cref="XamDiagram.ConnectionMovingEvent"/> RoutedEvent.
		/// </summary>
		/// <param name="args">An instance of EventArgs to use in raising the ConnectionMovingEvent.</param>
		protected virtual void OnConnectionMoving(DiagramConnectionMovingEventArgs args)
		{
			this.RaiseEvent(args);
		}

		/// <summary>
		/// Identifies the <see cref="ConnectionMoved"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ConnectionMovedEvent =
			EventManager.RegisterRoutedEvent("ConnectionMoved", RoutingStrategy.Direct, typeof(EventHandler<DiagramConnectionMovedEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when a connection has been moved.
		/// </summary>
		public event EventHandler<DiagramConnectionMovedEventArgs> ConnectionMoved
		{
			add { AddHandler(ConnectionMovedEvent, value); }
			remove { RemoveHandler(ConnectionMovedEvent, value); }
		}

		internal void RaiseConnectionMoved(DiagramConnectionMovedEventArgs args)
		{
			args.RoutedEvent = ConnectionMovedEvent;
			args.Source = this;
			this.OnConnectionMoved(args);
		}

		/// <summary>
		/// Raises the <see cref="XamDiagram.ConnectionMovedEvent"/> RoutedEvent.
		/// </summary>
		/// <param name="args">An instance of EventArgs to use in raising the ConnectionMovedEvent.</param>
		protected virtual void OnConnectionMoved(DiagramConnectionMovedEventArgs args)
		{
			this.RaiseEvent(args);
		}

		/// <summary>
		/// Identifies the <see cref="NodeResizing"/> routed event.
		/// </summary>
		public static readonly RoutedEvent NodeResizingEvent =
			EventManager.RegisterRoutedEvent("NodeResizing", RoutingStrategy.Direct, typeof(EventHandler<DiagramNodeResizingEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when a node is being resized.
		/// </summary>
		public event EventHandler<DiagramNodeResizingEventArgs> NodeResizing
		{
			add { AddHandler(NodeResizingEvent, value); }
			remove { RemoveHandler(NodeResizingEvent, value); }
		}

		internal void RaiseNodeResizing(DiagramNodeResizingEventArgs args)
		{
			args.RoutedEvent = NodeResizingEvent;
			args.Source = this;
			this.OnNodeResizing(args);
		}

		/// <summary>
		/// Raises the <see cref="XamDiagram.NodeResizingEvent"/> RoutedEvent.
		/// </summary>
		/// <param name="args">An instance of EventArgs to use in raising the NodeResizingEvent.</param>
		protected virtual void OnNodeResizing(DiagramNodeResizingEventArgs args)
		{
			this.RaiseEvent(args);
		}

		/// <summary>
		/// Identifies the <see cref="NodeResized"/> routed event.
		/// </summary>
		public static readonly RoutedEvent NodeResizedEvent =
			EventManager.RegisterRoutedEvent("NodeResized", RoutingStrategy.Direct, typeof(EventHandler<DiagramNodeResizedEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when a node has been resized.
		/// </summary>
		public event EventHandler<DiagramNodeResizedEventArgs> NodeResized
		{
			add { AddHandler(NodeResizedEvent, value); }
			remove { RemoveHandler(NodeResizedEvent, value); }
		}

		internal void RaiseNodeResized(DiagramNodeResizedEventArgs args)
		{
			args.RoutedEvent = NodeResizedEvent;
			args.Source = this;
			this.OnNodeResized(args);
		}

		/// <summary>
		/// Raises the <see cref="XamDiagram.NodeResizedEvent"/> RoutedEvent.
		/// </summary>
		/// <param name="args">An instance of EventArgs to use in raising the NodeResizedEvent.</param>
		protected virtual void OnNodeResized(DiagramNodeResizedEventArgs args)
		{
			this.RaiseEvent(args);
		}

		/// <summary>
		/// Identifies the <see cref="ConnectionConnecting"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ConnectionConnectingEvent =
			EventManager.RegisterRoutedEvent("ConnectionConnecting", RoutingStrategy.Direct, typeof(EventHandler<DiagramConnectionConnectingEventArgs>), typeof(XamDiagram));

		/// <summary>
		/// Occurs when a connection is being connected and can be cancelled.
		/// </summary>
		public event EventHandler<DiagramConnectionConnectingEventArgs> ConnectionConnecting
		{
			add { AddHandler(ConnectionConnectingEvent, value); }
			remove { RemoveHandler(ConnectionConnectingEvent, value); }
		}

		internal void RaiseConnectionConnecting(DiagramConnectionConnectingEventArgs args)
		{
			args.RoutedEvent = ConnectionConnectingEvent;
			args.Source = this;
			this.OnConnectionConnecting(args);
		}

		/// <summary>
		/// Raises the <see cref="XamDiagram.ConnectionConnectingEvent"/> RoutedEvent.
		/// </summary>
		/// <param name="args">An instance of EventArgs to use in raising the ConnectionConnectingEvent.</param>
		protected virtual void OnConnectionConnecting(DiagramConnectionConnectingEventArgs args)
		{
			this.RaiseEvent(args);
		}
		
#endregion //Event Registration 
	}
}
