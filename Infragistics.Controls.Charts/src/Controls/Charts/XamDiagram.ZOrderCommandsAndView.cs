/*
 * Runs the diagram's options-pane and z-order routed commands, and keeps the view's template
 * parts. Each command handler raises a cancellable executing event, changes state only if no
 * handler cancelled, and then raises an executed event. The four z-order handlers rely on
 * _sortedItems being ordered by ascending ZIndex and keep it that way by reordering the list and
 * reassigning ZIndex together. XamDiagramView stores the named template parts that
 * OnTemplateProvided looks up. On a re-template it moves drawn children across from the old grid.
 * It also coalesces arrange requests through a flag that ArrangeCompleted clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Windows.Markup;

using Infragistics.Collections;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.Windows.Licensing;


namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// A control that provides diagramming capabilities.
    /// </summary>
    public partial class XamDiagram : Control, IOverviewPlusDetailControl, System.ComponentModel.INotifyPropertyChanged
    {
        #region Protected Internal Interface

        #region CommandRelated

        /// <summary>
        /// Opens the options popup where the options button is, then hides the button. The pane's
        /// DataContext wraps the current SelectedItems, and the popup's placement and offset depend
        /// on the button's measured width.
        /// </summary>
        private static void OnShowOptionsPaneCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d == null) return;
            var args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuting(args);
            if (args.Cancel) return;

            // When the button is not normally shown, it is made visible, positioned and laid out
            // here so that ActualWidth below holds a real width rather than zero.
            if (d.OptionsPaneVisibility != Visibility.Visible)
            {
                d.View.OptionsPaneButton.Visibility = Visibility.Visible;
                d.PositionOptionsPaneElement(d.View.OptionsPaneButton);
                d.View.OptionsPaneButton.UpdateLayout();
            }
            double oldOptionsButtonWidth = d.View.OptionsPaneButton.ActualWidth;
            d.View.OptionsPaneButton.Visibility = Visibility.Collapsed;

            // The pane takes the button's canvas coordinates, so the popup opens where the button
            // was.
            Canvas.SetLeft(d.View.OptionsPane, Canvas.GetLeft(d.View.OptionsPaneButton));
            Canvas.SetTop(d.View.OptionsPane, Canvas.GetTop(d.View.OptionsPaneButton));
            DiagramOptionsPaneDataContext dt = new DiagramOptionsPaneDataContext();
            dt.Items = d.SelectedItems;
            d.View.OptionsPane.DataContext = dt;

            // When the system drops menus right-aligned, explicit Left and Right are swapped; Auto
            // and ReverseAuto ignore that setting and map straight to Right and Left.
            bool reversePlacement = SystemParameters.IsMenuDropRightAligned;
            PlacementMode placement = PlacementMode.Right;
            switch (d.OptionsPanePlacement)
            {
                case DiagramOptionsPanePlacementMode.Left:
                    placement = reversePlacement ? PlacementMode.Right : PlacementMode.Left;
                    break;
                case DiagramOptionsPanePlacementMode.Right:
                    placement = reversePlacement ? PlacementMode.Left : PlacementMode.Right;
                    break;
                case DiagramOptionsPanePlacementMode.Auto:
                    placement = PlacementMode.Right;
                    break;
                case DiagramOptionsPanePlacementMode.ReverseAuto:
                    placement = PlacementMode.Left;
                    break;
            }

            d.View.OptionsPanePopup.Placement = placement;
            // Shifts the popup by the button width unless _placeOptionsPaneRight is set. For
            // example, a 24-pixel button gives an offset of 24.
            d.View.OptionsPanePopup.HorizontalOffset = d._placeOptionsPaneRight ? 0 : oldOptionsButtonWidth;
            d.View.OptionsPanePopup.IsOpen = true;

            DiagramCommandExecutedEventArgs argsExecuted = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuted(argsExecuted);
        }

        /// <summary>
        /// Closing is only offered while the popup exists and is open.
        /// </summary>
        private static void OnCloseOptionsPaneCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d != null && d.View.OptionsPanePopup != null)
                e.CanExecute = d.View.OptionsPanePopup.IsOpen;
            else
                e.CanExecute = false;
        }

        /// <summary>
        /// Reverses the show command: it restores the options button, closes the popup and drops
        /// the DataContext so the pane no longer holds the selection.
        /// </summary>
        private static void OnCloseOptionsPaneCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d == null) return;
            var args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuting(args);
            if (args.Cancel) return;

            d.ShowOptionsPaneButton();
            d.View.OptionsPanePopup.IsOpen = false;
            d.View.OptionsPane.DataContext = null;

            DiagramCommandExecutedEventArgs argsExecuted = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuted(argsExecuted);
        }

        /// <summary>
        /// Z-order commands need a selection, at least two ordered items, and at least one
        /// unselected item to move past. The same rule is used by all four CanExecute handlers.
        /// </summary>
        private static void OnBringForwardCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d != null)
                e.CanExecute = d.SelectedItems.Count > 0 && d._sortedItems.Count > 1 && d.SelectedItems.Count < d.Items.Count;
            else
                e.CanExecute = false;
        }

        /// <summary>
        /// Moves every selected item one step up in _sortedItems, except those already forming a
        /// contiguous run at the top.
        /// </summary>
        private static void OnBringForwardCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d == null) return;
            var args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuting(args);
            if (args.Cancel) return;

            List<DiagramItem> desc = d.SelectedItems.OrderByDescending(i => i.ZIndex).ToList();
            var list = new List<DiagramItem>();
            // Walks the selection from the highest ZIndex down, matching it against the top of
            // _sortedItems. For example, with [A,B,C,D] and B,D selected, D matches slot 3 and is
            // skipped, and B then moves above C.
            for (int i = 0; i < desc.Count; i++) // check if selection at the end, if so, skip the items, otherwise move them 1 step up
            {
                if (d._sortedItems[d._sortedItems.Count - 1 - i] != desc[i]) // found item which is not at the end
                {
                    // Items already at the top are dropped so they are not swapped with each
                    // other.
                    foreach (var c in list) {
                        desc.Remove(c);
                    }
                    // Handling the highest item first frees the slot above for the next lower
                    // selected item. For example, with B,C selected in [A,B,C,D], C swaps with D,
                    // then B swaps with D, giving [A,D,B,C] with the block's order kept.
                    foreach (var item in desc)
                    {
                        int ind = d._sortedItems.IndexOf(item);
                        if(ind != d._sortedItems.Count - 1)
                        {
                            // The two items trade both list positions and ZIndex values, which
                            // keeps _sortedItems in ascending ZIndex order.
                            int z = item.ZIndex;
                            int z1 = d._sortedItems[ind + 1].ZIndex;
                            DiagramItem temp = d._sortedItems[ind];

                            d._sortedItems[ind] = d._sortedItems[ind + 1];
                            d._sortedItems[ind + 1] = temp;

                            item.ZIndex = z1;
                            d._sortedItems[ind].ZIndex = z;
                        }
                    }
                    break;
                }
                list.Add(desc[i]);
            }

            DiagramCommandExecutedEventArgs argsExecuted = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuted(argsExecuted);
        }

        private static void OnSendBackwardCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d != null)
                e.CanExecute = d.SelectedItems.Count > 0 && d._sortedItems.Count > 1 && d.SelectedItems.Count < d.Items.Count;
            else
                e.CanExecute = false;
        }

        /// <summary>
        /// Mirror of bring-forward. Selected items already forming a run at the bottom are skipped,
        /// and the rest each swap one step down, handled lowest first.
        /// </summary>
        private static void OnSendBackwardCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d == null)  
                return;

            var args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuting(args);
            if (args.Cancel) return;

            List<DiagramItem> asc = d.SelectedItems.OrderBy(i => i.ZIndex).ToList();
            var list = new List<DiagramItem>();
            for (int i = 0; i < asc.Count; i++) // check if selection at the start, , if so, skip the items, otherwise move them 1 step down
            {
                if (d._sortedItems[i] != asc[i]) // found item which is not at the start
                {
                    foreach (var c in list) {
                        asc.Remove(c);
                    }
                    foreach (var item in asc)
                    {
                        int ind = d._sortedItems.IndexOf(item);
                        // An item at index 0 has nothing below it to swap with.
                        if (ind != 0)
                        {
                            int z = item.ZIndex;
                            int z1 = d._sortedItems[ind - 1].ZIndex;
                            DiagramItem temp = d._sortedItems[ind];

                            d._sortedItems[ind] = d._sortedItems[ind - 1];
                            d._sortedItems[ind - 1] = temp;

                            item.ZIndex = z1;
                            d._sortedItems[ind].ZIndex = z;
                        }
                    }
                    break;
                }
                list.Add(asc[i]);
            }

            DiagramCommandExecutedEventArgs argsExecuted = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuted(argsExecuted);
        }

        private static void OnBringToFrontCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d != null)
                e.CanExecute = d.SelectedItems.Count > 0 && d._sortedItems.Count > 1 && d.SelectedItems.Count < d.Items.Count;
            else
                e.CanExecute = false;
        }

        /// <summary>
        /// Moves every selected item to the top in its current relative order, unless the selection
        /// already fills the top asc.Count slots in the same order.
        /// </summary>
        private static void OnBringToFrontCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d == null)  
                return;

            var args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuting(args);
            if (args.Cancel) return;

            List<DiagramItem> asc = d.SelectedItems.OrderBy(i => i.ZIndex).ToList();
            for (int i = 0; i < asc.Count; i++) // check if selection at the end, if so, skip the items, otherwise move them 1 step up
            {
                if (d._sortedItems[d._sortedItems.Count - asc.Count + i] != asc[i]) // found item which is not at the end
                {
                    // move items
                    for (int j = 0; j < asc.Count; j++)
                    {
                        // Removing first means the ZIndex is read from the remaining top item. For
                        // example, with Z values A1,B2,C3,D4 and A,C selected, A gets 5 and then C
                        // gets 6, giving [B,D,A,C].
                        d._sortedItems.Remove(asc[j]);
                        asc[j].ZIndex = d._sortedItems[d._sortedItems.Count - 1].ZIndex + 1;
                        d._sortedItems.Add(asc[j]);
                    }
                    break;
                }
            }

            DiagramCommandExecutedEventArgs argsExecuted = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuted(argsExecuted);
        }

        private static void OnSendToBackCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d != null)
                e.CanExecute = d.SelectedItems.Count > 0 && d._sortedItems.Count > 1 && d.SelectedItems.Count < d.Items.Count;
            else
                e.CanExecute = false;
        }

        /// <summary>
        /// Moves the selection to the bottom unless it already fills the first slots in order,
        /// keeping the selected items' relative order.
        /// </summary>
        private static void OnSendToBackCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var d = sender as XamDiagram;
            if (d == null)  
                return;

            var args = new DiagramCommandExecutingEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuting(args);
            if (args.Cancel) return;

            List<DiagramItem> asc = d.SelectedItems.OrderBy(i => i.ZIndex).ToList();
            for (int i = 0; i < asc.Count; i++) // check if selection at the start, , if so, skip the items, otherwise move them 1 step down
            {
                if (d._sortedItems[i] != asc[i]) // found item which is not at the start
                {
                    // move items
                    for (int j = asc.Count - 1; j >= 0; j--)
                    {
                        // Going from the highest selected item down and inserting each one at
                        // index 0 keeps the relative order. Each new ZIndex is one below the
                        // current first item, so values can become negative. For example, with
                        // A1,B2,C3,D4 and B,D selected, D gets 0 and B gets -1, giving [B,D,A,C].
                        d._sortedItems.Remove(asc[j]);
                        int z = d._sortedItems[0].ZIndex - 1;
                        d._sortedItems.Insert(0, asc[j]);
                        asc[j].ZIndex = z;
                    }
                    break;
                }
            }

            DiagramCommandExecutedEventArgs argsExecuted = new DiagramCommandExecutedEventArgs((RoutedCommand)e.Command, e.Parameter);
            d.RaiseCommandExecuted(argsExecuted);
        }

        #endregion //CommandRelated
        
        #endregion //Protected Internal Interface       
    }

    /// <summary>
    /// Holds references to the diagram control's named template parts and coalesces arrange
    /// requests.
    /// </summary>
    internal class XamDiagramView
    {
        #region Members

        /// <summary>
        /// True between ScheduleArrange and ArrangeCompleted, so repeated requests cause only one
        /// InvalidateArrange.
        /// </summary>
        bool _scheduled;
        #endregion //Members

        #region Constructor
        public XamDiagramView(XamDiagram control)
        {
            this.Control = control;
        }

        #endregion //Constructor

        #region Protected Internal Interface

        #region Properties

        protected internal DrawingVisualHost VisualHost
        {
            get;
            set;
        }

        protected internal Panel DrawingPanel
        {
            get;
            set;
        }

        protected internal Grid MainGrid
        {
            get;
            set;
        }

        protected internal Rectangle DragRectangle
        {
            get;
            set;
        }

        protected internal Rectangle SelectionRectangle
        {
            get;
            set;
        }

        protected internal Path PreviewPath
        {
            get;
            set;
        }

        protected internal Canvas HandlesLayer
        {
            get;
            set;
        }

        protected internal Button OptionsPaneButton
        {
            get;
            set;
        }

        protected internal DiagramOptionsPane OptionsPane
        {
            get;
            set;
        }

        protected internal Popup OptionsPanePopup
        {
            get;
            set;
        }


        protected internal Canvas ConnectionPointsLayer
        {
            get;
            set;
        }

        protected XamDiagram Control { get; set; }

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Indicates the view is ready for rendering
		/// </summary>
		/// <returns></returns>
		public bool Ready()
		{
			// Rendering needs both the main grid and the drawing panel from the template.
			return MainGrid != null && DrawingPanel != null;
		}
		#region OnTemplateProvided

        /// <summary>
        /// Looks up template parts by name through getTemplateChild. Parts that are absent or of
        /// the wrong type end up null.
        /// </summary>
        protected internal virtual void OnTemplateProvided(Func<string, DependencyObject> getTemplateChild)
        {
            Grid oldMainGrid = MainGrid;
            this.MainGrid = getTemplateChild("MainGrid") as Grid;

            if (this.MainGrid != null)
            {
                this.DrawingPanel = getTemplateChild("DrawingPanel") as Panel;

                // On a re-template, children from the old grid's DrawingPanel are moved into the
                // new one. Each is removed before it is added, because a WPF element can have only
                // one parent.
                if (oldMainGrid != null)
                {
                    DrawingPanel dPanel = oldMainGrid.Children.OfType<DrawingPanel>().FirstOrDefault();
                    // get all common items from vertical panel in the old template
                    while(dPanel != null && dPanel.Children.Count > 0)
                    {
                        // moved items should keep their order
                        UIElement item = dPanel.Children[0];
                        dPanel.Children.RemoveAt(0);
                        DrawingPanel.Children.Add(item);
                    }
                    // The helper panel is emptied and detached from the old grid.
                    if(Control.HelperPanel != null)
                    {
                        Control.HelperPanel.Children.Clear();
                        oldMainGrid.Children.Remove(Control.HelperPanel);
                    }
                }

                // A reused VisualHost is detached by clearing its parent panel's children so it
                // can be added to the new layer.
                if (VisualHost != null)
                {
                    if (VisualHost.Parent is Panel)
                        ((Panel)VisualHost.Parent).Children.Clear();
                }
                else
                    VisualHost = new DrawingVisualHost();

                // The layer holding VisualHost is fully transparent and is inserted as the grid's
                // first child, so it draws beneath the other children.
                Canvas drawingLayer = new Canvas() { Opacity = 0 };

                drawingLayer.Children.Add(VisualHost);
                MainGrid.Children.Insert(0, drawingLayer);
            }

            // These parts are looked up even when MainGrid is missing.
            this.DragRectangle = getTemplateChild("DragRectangle") as Rectangle;
            this.SelectionRectangle = getTemplateChild("SelectionRectangle") as Rectangle;
            this.PreviewPath = getTemplateChild("PreviewPath") as Path;
            this.HandlesLayer = getTemplateChild("HandlesLayer") as Canvas;
            this.ConnectionPointsLayer = getTemplateChild("ConnectionPointsLayer") as Canvas;
            this.OptionsPaneButton = getTemplateChild("OptionsPaneButton") as Button;
            this.OptionsPane = getTemplateChild("DiagramOptionsPane") as DiagramOptionsPane;
            this.OptionsPanePopup = getTemplateChild("OptionsPanePopup") as Popup;

        }

		#endregion //OnTemplateProvided

		#region ScheduleArrange
		/// <summary>
		/// Invalidates arrange only when no request is already pending. ArrangeCompleted must be
		/// called afterwards or later calls do nothing.
		/// </summary>
		public void ScheduleArrange()
        {
            if (this._scheduled == false)
            {
                this._scheduled = true;
                this.Control.InvalidateArrange();
            }
        }
		#endregion //ScheduleArrange

		#region ArrangeCompleted
		/// <summary>
		/// Clears the pending flag so the next ScheduleArrange invalidates arrange again.
		/// </summary>
		internal void ArrangeCompleted()
        {
            this._scheduled = false;
        }
		#endregion //ArrangeCompleted 
		#endregion //Methods 
        #endregion //Protected Internal Interface       
    }
}
