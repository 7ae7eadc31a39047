/*
 * Holds the data for the diagram's routed events. Most come in pairs: a class named with -ing
 * (Adding, Moving, Resizing, Connecting, Entering, Exiting, Executing) deriving from
 * CancelableRoutedEventArgs, and a matching past-tense class deriving from RoutedEventArgs with
 * the same payload. Every property has a private setter and is filled only by its constructor, so
 * the values are fixed once the object exists. Selection changes use a single class holding arrays
 * of removed and added items.
 */
using System.Windows.Controls;
using Infragistics.Controls.Primitives;
using System.Windows;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Controls.Events;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// The item is stored as given; neither this nor any other constructor here checks its
    /// arguments for null.
    /// </summary>
    public class DiagramItemAddedEventArgs : RoutedEventArgs
    {
        public DiagramItemAddedEventArgs(DiagramItem item)
        {
            Item = item;
        }

        public DiagramItem Item { get; private set; }
    }

    public class DiagramItemRemovedEventArgs : RoutedEventArgs
    {
        public DiagramItemRemovedEventArgs(DiagramItem item)
        {
            Item = item;
        }

        public DiagramItem Item { get; private set; }
    }

    /// <summary>
    /// Same single-item payload as DiagramItemAddedEventArgs, differing only in its base type.
    /// </summary>
    public class DiagramItemAddingEventArgs : CancelableRoutedEventArgs
    {
        public DiagramItemAddingEventArgs(DiagramItem item)
        {
            Item = item;
        }

        public DiagramItem Item { get; private set; }
    }

    public class DiagramItemRemovingEventArgs : CancelableRoutedEventArgs
    {
        public DiagramItemRemovingEventArgs(DiagramItem item)
        {
            Item = item;
        }

        public DiagramItem Item { get; private set; }
    }

    /// <summary>
    /// The constructor takes removed items first, then added items; the arrays are stored by
    /// reference, not copied.
    /// </summary>
    public class DiagramSelectionChangedEventArgs : RoutedEventArgs
    {
        public DiagramSelectionChangedEventArgs(DiagramItem[] removedItems, DiagramItem[] addedItems)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public DiagramItem[] RemovedItems { get; private set; }
        public DiagramItem[] AddedItems { get; private set; }
    }

    /// <summary>
    /// Old and new positions are taken in that order; DiagramNodeMovedEventArgs takes the same
    /// arguments in the same order.
    /// </summary>
    public class DiagramNodeMovingEventArgs : CancelableRoutedEventArgs
    {
        public DiagramNodeMovingEventArgs(DiagramNode node, Point oldPosition, Point newPosition)
        {
            Node = node;
            OldPosition = oldPosition;
            NewPosition = newPosition;
        }

        public DiagramNode Node { get; private set; }
        public Point OldPosition { get; private set; }
        public Point NewPosition { get; private set; }
    }

    public class DiagramNodeMovedEventArgs : RoutedEventArgs
    {
        public DiagramNodeMovedEventArgs(DiagramNode node, Point oldPosition, Point newPosition)
        {
            Node = node;
            OldPosition = oldPosition;
            NewPosition = newPosition;
        }

        public DiagramNode Node { get; private set; }
        public Point OldPosition { get; private set; }
        public Point NewPosition { get; private set; }
    }

    public class DiagramConnectionMovingEventArgs : CancelableRoutedEventArgs
    {
        /// <summary>
        /// Arguments come as both old points, then both new points, while the properties are
        /// grouped old/new per end; swapping arguments would silently exchange start and end
        /// values.
        /// </summary>
        public DiagramConnectionMovingEventArgs(DiagramConnection connection, Point oldStartPosition, Point oldEndPosition, Point newStartPosition, Point newEndPosition)
        {
            Connection = connection;
            OldStartPosition = oldStartPosition;
            NewStartPosition = newStartPosition;
            OldEndPosition = oldEndPosition;
            NewEndPosition = newEndPosition;
        }

        public DiagramConnection Connection { get; private set; }
        public Point OldStartPosition { get; private set; }
        public Point NewStartPosition { get; private set; }
        public Point OldEndPosition { get; private set; }
        public Point NewEndPosition { get; private set; }
    }

    public class DiagramConnectionMovedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Takes the same argument order as DiagramConnectionMovingEventArgs: old start, old end,
        /// new start, new end.
        /// </summary>
        public DiagramConnectionMovedEventArgs(DiagramConnection connection, Point oldStartPosition, Point oldEndPosition, Point newStartPosition, Point newEndPosition)
        {
            Connection = connection;
            OldStartPosition = oldStartPosition;
            NewStartPosition = newStartPosition;
            OldEndPosition = oldEndPosition;
            NewEndPosition = newEndPosition;
        }

        public DiagramConnection Connection { get; private set; }
        public Point OldStartPosition { get; private set; }
        public Point NewStartPosition { get; private set; }
        public Point OldEndPosition { get; private set; }
        public Point NewEndPosition { get; private set; }
    }

    public class DiagramNodeResizingEventArgs : CancelableRoutedEventArgs
    {
        /// <summary>
        /// Size and position alternate in the parameter list: old size, old position, new size, new
        /// position.
        /// </summary>
        public DiagramNodeResizingEventArgs(DiagramNode node, Size oldSize, Point oldPosition, Size newSize, Point newPosition)
        {
            Node = node;
            OldSize = oldSize;
            NewSize = newSize;
            OldPosition = oldPosition;
            NewPosition = newPosition;
        }

        public DiagramNode Node { get; private set; }
        public Size OldSize { get; private set; }
        public Size NewSize { get; private set; }
        public Point OldPosition { get; private set; }
        public Point NewPosition { get; private set; }
    }

    public class DiagramNodeResizedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Same parameter order as DiagramNodeResizingEventArgs, so values can be forwarded
        /// unchanged.
        /// </summary>
        public DiagramNodeResizedEventArgs(DiagramNode node, Size oldSize, Point oldPosition, Size newSize, Point newPosition)
        {
            Node = node;
            OldSize = oldSize;
            NewSize = newSize;
            OldPosition = oldPosition;
            NewPosition = newPosition;
        }

        public DiagramNode Node { get; private set; }
        public Size OldSize { get; private set; }
        public Size NewSize { get; private set; }
        public Point OldPosition { get; private set; }
        public Point NewPosition { get; private set; }
    }

    public class DiagramConnectionConnectingEventArgs : CancelableRoutedEventArgs
    {
        /// <summary>
        /// For the handle named by handleType, records the old and new point, node and connection
        /// point name; the names are strings stored exactly as passed.
        /// </summary>
        public DiagramConnectionConnectingEventArgs(DiagramConnection connection, DiagramConnectionHandleType handleType,
            Point oldPosition, DiagramNode oldNode, string oldNodeConnectionPointName,
            Point newPosition, DiagramNode newNode, string newNodeConnectionPointName)
        {
            Connection = connection;
            ConnectionHandleType = handleType;
            OldPosition = oldPosition;
            OldNode = oldNode;
            OldNodeConnectionPointName = oldNodeConnectionPointName;
            NewPosition = newPosition;
            NewNode = newNode;
            NewNodeConnectionPointName = newNodeConnectionPointName;
        }

        public DiagramConnection Connection { get; private set; }
        public DiagramConnectionHandleType ConnectionHandleType { get; private set; }
        public Point OldPosition { get; private set; }
        public DiagramNode OldNode { get; private set; }
        public string OldNodeConnectionPointName { get; private set; }
        public Point NewPosition { get; private set; }
        public DiagramNode NewNode { get; private set; }
        public string NewNodeConnectionPointName { get; private set; }
    }

    public class DiagramConnectionConnectedEventArgs : RoutedEventArgs
    {
        public DiagramConnectionConnectedEventArgs(DiagramConnection connection, DiagramConnectionHandleType handleType,
            Point oldPosition, DiagramNode oldNode, string oldNodeConnectionPointName,
            Point newPosition, DiagramNode newNode, string newNodeConnectionPointName)
        {
            Connection = connection;
            ConnectionHandleType = handleType;
            OldPosition = oldPosition;
            OldNode = oldNode;
            OldNodeConnectionPointName = oldNodeConnectionPointName;
            NewPosition = newPosition;
            NewNode = newNode;
            NewNodeConnectionPointName = newNodeConnectionPointName;
        }

        public DiagramConnection Connection { get; private set; }
        public DiagramConnectionHandleType ConnectionHandleType { get; private set; }
        public Point OldPosition { get; private set; }
        public DiagramNode OldNode { get; private set; }
        public string OldNodeConnectionPointName { get; private set; }
        public Point NewPosition { get; private set; }
        public DiagramNode NewNode { get; private set; }
        public string NewNodeConnectionPointName { get; private set; }
    }

    /// <summary>
    /// The entering/exiting classes and the entered/exited classes each carry only the item, so one
    /// DiagramItem reference is the whole payload.
    /// </summary>
    public class DiagramEditModeEnteringEventArgs : CancelableRoutedEventArgs
    {
        public DiagramEditModeEnteringEventArgs(DiagramItem item)
        {
            Item = item;
        }

        public DiagramItem Item { get; private set; }
    }

    public class DiagramEditModeEnteredEventArgs : RoutedEventArgs
    {
        public DiagramEditModeEnteredEventArgs(DiagramItem item)
        {
            Item = item;
        }

        public DiagramItem Item { get; private set; }
    }

    public class DiagramEditModeExitingEventArgs : CancelableRoutedEventArgs
    {
        public DiagramEditModeExitingEventArgs(DiagramItem item)
        {
            Item = item;
        }

        public DiagramItem Item { get; private set; }
    }

    public class DiagramEditModeExitedEventArgs : RoutedEventArgs
    {
        public DiagramEditModeExitedEventArgs(DiagramItem item)
        {
            Item = item;
        }

        public DiagramItem Item { get; private set; }
    }

    /// <summary>
    /// Command is a WPF RoutedCommand; CommandParameter is an untyped object kept as given, so
    /// handlers must cast it themselves.
    /// </summary>
    public class DiagramCommandExecutingEventArgs : CancelableRoutedEventArgs
    {
        public DiagramCommandExecutingEventArgs(System.Windows.Input.RoutedCommand command, object commandParameter)
        {
            Command = command;
            CommandParameter = commandParameter;
        }

        public System.Windows.Input.RoutedCommand Command { get; private set; }
        public object CommandParameter { get; private set; }
    }

    public class DiagramCommandExecutedEventArgs : RoutedEventArgs
    {
        public DiagramCommandExecutedEventArgs(System.Windows.Input.RoutedCommand command, object commandParameter)
        {
            Command = command;
            CommandParameter = commandParameter;
        }

        public System.Windows.Input.RoutedCommand Command { get; private set; }
        public object CommandParameter { get; private set; }
    }
}
