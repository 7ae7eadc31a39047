using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics;
using Infragistics.Controls.Charts.Primitives;
using Infragistics.Windows;

namespace Infragistics.Controls.Charts.VisualData
{
    /// <summary>
    /// Contains Diagram visual data used for rendering.
    /// </summary>
    public class DiagramOptionsPaneVisualData
    {
        private string itemFill;
        private string stroke;
        private string itemTextColor;

        /// <summary>
        /// Gets or sets the Width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the Height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the IsCutEnabled flag.
        /// </summary>
        public bool IsCutEnabled { get; set; }

        /// <summary>
        /// Gets or sets the IsCopyEnabled flag.
        /// </summary>
        public bool IsCopyEnabled { get; set; }

        /// <summary>
        /// Gets or sets the IsPasteEnabled flag.
        /// </summary>
        public bool IsPasteEnabled { get; set; }

        /// <summary>
        /// Gets or sets the IsDeleteEnabled flag.
        /// </summary>
        public bool IsDeleteEnabled { get; set; }

        /// <summary>
        /// Gets or sets the NodeWidth.
        /// </summary>
        public string NodeWidth { get; set; }

        /// <summary>
        /// Gets or sets the NodeHeight.
        /// </summary>
        public string NodeHeight { get; set; }

        /// <summary>
        /// Gets or sets the NodeX.
        /// </summary>
        public string NodeX { get; set; }

        /// <summary>
        /// Gets or sets the NodeY.
        /// </summary>
        public string NodeY { get; set; }

        /// <summary>
        /// Gets or sets the ConnectionStartX.
        /// </summary>
        public string ConnectionStartX { get; set; }

        /// <summary>
        /// Gets or sets the ConnectionStartY.
        /// </summary>
        public string ConnectionStartY { get; set; }

        /// <summary>
        /// Gets or sets the ConnectionEndX.
        /// </summary>
        public string ConnectionEndX { get; set; }

        /// <summary>
        /// Gets or sets the ConnectionEndY.
        /// </summary>
        public string ConnectionEndY { get; set; }

        /// <summary>
        /// Gets or sets the connection start CapType.
        /// </summary>
        public string ConnectionStartCapType { get; set; }
        /// <summary>
        /// Gets or sets the connection start CapSize.
        /// </summary>
        public string ConnectionStartCapSize { get; set; }
        /// <summary>
        /// Gets or sets the connection end CapType.
        /// </summary>
        public string ConnectionEndCapType { get; set; }
        /// <summary>
        /// Gets or sets the connection end CapSize.
        /// </summary>
        public string ConnectionEndCapSize { get; set; }

        /// <summary>
        /// Gets or sets the Item's Fill.
        /// </summary>
        public string ItemFill { get { return this.itemFill; } set { this.itemFill = String.IsNullOrEmpty(value) ? "transparent" : value; } }

        /// <summary>
        /// Gets or sets the Item's Opacity.
        /// </summary>
        public string ItemOpacity { get; set; }

        /// <summary>
        /// Gets or sets the Item's Stroke.
        /// </summary>
        public string ItemStroke { get { return this.stroke; } set { this.stroke = String.IsNullOrEmpty(value) ? "transparent" : value; } }

        /// <summary>
        /// Gets or sets the at thickness of the Item's Stroke.
        /// </summary>
        public string ItemStrokeThickness { get; set; }

        /// <summary>
        /// Gets or sets the dash at type of the Item's Stroke.
        /// </summary>
        public string ItemDashType { get; set; }

        /// <summary>
        /// Gets or sets the Item's text.
        /// </summary>
        public string ItemText { get; set; }

        /// <summary>
        /// Gets or sets the Item's font family.
        /// </summary>
        public string ItemFontFamily { get; set; }

        /// <summary>
        /// Gets or sets the Item's font size.
        /// </summary>
        public string ItemFontSize { get; set; }

        /// <summary>
        /// Gets or sets the item's font color.
        /// </summary>
        public string ItemTextColor { get { return this.itemTextColor; } set { this.itemTextColor = String.IsNullOrEmpty(value) ? "transparent" : value; } }

        /// <summary>
        /// Gets or sets whether the item's text font should be bold.
        /// </summary>
        public bool? IsTextBold { get; set; }

        /// <summary>
        /// Gets or sets whether the item's text font should be italic.
        /// </summary>
        public bool? IsTextItalic { get; set; }

        /// <summary>
        /// Gets or sets straight type of the connection.
        /// </summary>
        public bool? IsConnectionStraight { get; set; }

        /// <summary>
        /// Gets or sets whether the panel is visible.
        /// </summary>
        public bool IsVisible { get; set; }
    }

    /// <summary>
    /// Contains toggle button visual data used for rendering.
    /// </summary>
    public class DiagramOptionsPaneButtonVisualData
    {
        /// <summary>
        /// Gets or sets the IsVisible state of the button.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets the Width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the Height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        public double Y { get; set; }
    }

    #region ToolboxVisualData
    /// <summary>
    /// Contains toolbox visual data used for rendering.
    /// </summary>
    public class DiagramToolboxVisualData
    {
        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the header Background brush.
        /// </summary>
        public ColorData HeaderBackground { get; set; }

        /// <summary>
        /// Gets or sets the header Foreground brush.
        /// </summary>
        public ColorData HeaderForeground { get; set; }

        /// <summary>
        /// Gets or sets the header BorderBrush.
        /// </summary>
        public ColorData HeaderBorderBrush { get; set; }

        /// <summary>
        /// Gets or sets the header BorderThickness.
        /// </summary>
        public double HeaderBorderThickness { get; set; }

        /// <summary>
        /// Gets or sets the Categories.
        /// </summary>
        public DiagramToolboxCategoriesVisualData Categories { get; set; }

        /// <summary>
        /// Gets or sets the Toolbox items panels.
        /// </summary>
        public List<DiagramToolboxItemsPanel.DiagramToolboxItemsPanelVisualData> ToolboxItemsPanels { get; set; }

        /// <summary>
        /// Scales the VisualData by the viewport.
        /// </summary>
        public virtual void ScaleByViewport()
        {
        }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            return null;
        }
    }

    /// <summary>
    /// Contains toolbox categories.
    /// </summary>
    public class DiagramToolboxCategoriesVisualData : List<DiagramToolboxCategoryVisualData>
    {
        // intentionally empty
    }

    /// <summary>
    /// Contains toolbox category visual data used for rendering.
    /// </summary>
    public class DiagramToolboxCategoryVisualData
    {
        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the Items.
        /// </summary>
        public DiagramToolboxItemsVisualData Items { get; set; }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Contains toolbox items.
    /// </summary>
    public class DiagramToolboxItemsVisualData : List<DiagramToolboxItemVisualData>
    {
        // intentionally empty
    }

    /// <summary>
    /// Contains toolbox item visual data used for rendering.
    /// </summary>
    public class DiagramToolboxItemVisualData
    {
        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the foreground brush.
        /// </summary>
        public string Foreground { get; set; }

        /// <summary>
        /// Gets or sets the Item.
        /// </summary>
        public DiagramItemVisualData Item { get; set; }

        /// <summary>
        /// Gets or sets the item Type.
        /// </summary>
        public DiagramItemType ItemType { get; set; }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            throw new NotImplementedException();
        }
    }
    #endregion ToolboxVisualData

    /// <summary>
    /// Contains the Diagram's visual data used for rendering.
    /// </summary>
    public class DiagramVisualData
    {
        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets the Items.
        /// </summary>
        public DiagramItemsVisualData Items { get; set; }

        /// <summary>
        /// Gets or sets the Handles Layer.
        /// </summary>
        public DiagramHandlesLayer HandlesLayer { get; set; }

        /// <summary>
        /// Gets or sets the ConnectionPointsLayer.
        /// </summary>
        public DiagramConnectionPointsLayerVisualData ConnectionPointsLayer { get; set; }

        /// <summary>
        /// Gets or sets the MainGrid.
        /// </summary>
        public DiagramMainGridVisualData MainGrid { get; set; }

        /// <summary>
        /// Gets or sets the BoundsManager.
        /// </summary>
        public DiagramBoundsManagerVisualData BoundsManager { get; set; }

        /// <summary>
        /// Gets or sets the OptionsPane.
        /// </summary>
        public DiagramOptionsPaneVisualData OptionsPane { get; set; }

        /// <summary>
        /// Gets or sets the OptionsPaneButton.
        /// </summary>
        public DiagramOptionsPaneButtonVisualData OptionsPaneButton { get; set; }

        /// <summary>
        /// Scales the VisualData by the viewport.
        /// </summary>
        public virtual void ScaleByViewport()
        {
        }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            StringBuilder json = new StringBuilder();
            bool firstItem = true;
            json.AppendLine("{");

            if (!Double.IsNaN(this.Width))
            {
                if (firstItem)
                    firstItem = false;
                else
                    json.Append(", ");

                json.Append("width: ");
                json.AppendLine(this.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            if (!Double.IsNaN(this.Height))
            {
                if (firstItem)
                    firstItem = false;
                else
                    json.Append(", ");

                json.Append("height: ");
                json.AppendLine(this.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            if (Items != null)
            {
                if (firstItem)
                    firstItem = false;
                else
                    json.Append(", ");

                json.AppendLine("items: [");
                for (var i = 0; i < Items.Count; i++)
                {
                    if (i != 0)
                        json.Append(", ");
                    json.Append(Items[i].Serialize());
                }
                json.AppendLine("]");
            }
            if (HandlesLayer != null)
            {
                if (firstItem)
                    firstItem = false;
                else
                    json.Append(", ");

                json.Append("handlesLayer: ");
                json.AppendLine(HandlesLayer.Serialize());
            }

            if (MainGrid != null)
            {
                if (firstItem)
                    firstItem = false;
                else
                    json.Append(", ");

                json.Append("mainGrid: ");
                json.AppendLine(MainGrid.Serialize());
            }

            json.AppendLine("}");

            return json.ToString();
        }

        /// <summary>
        /// Gets or sets the viewport. 
        /// </summary>
        public Rect Viewport { get; set; }
    }

    /// <summary>
    /// Contains connection visual data used for rendering.
    /// </summary>
    public class DiagramConnectionVisualData : DiagramItemVisualData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramConnectionVisualData"/> class.
        /// </summary>
        public DiagramConnectionVisualData() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramConnectionVisualData"/> class from general item visual data.
        /// </summary>
        public DiagramConnectionVisualData(DiagramItemVisualData item) 
        {
            this.Key = item.Key;
            this.X = item.X;
            this.Y = item.Y;
            this.Width = item.Width;
            this.Height = item.Height;
            this.Content = item.Content;
            this.IsSelected = item.IsSelected;
            this.IsVisible = item.IsVisible;
            this.IsAttached = item.IsAttached;
            this.Appearance = item.Appearance;
            this.StrokeDashArray = item.StrokeDashArray;
            this.FontBrush = item.FontBrush;
            this.FontFamily = item.FontFamily;
            this.FontSize = item.FontSize;
            this.FontStyle = item.FontStyle;
            this.FontWeight = item.FontWeight;
            this.ActualFill = item.ActualFill;
            this.ActualFontBrush = item.ActualFontBrush;
            this.ActualFontFamily = item.ActualFontFamily;
            this.ActualFontSize = item.ActualFontSize;
            this.ActualFontStyle = item.ActualFontStyle;
            this.ActualFontWeight = item.ActualFontWeight;
            this.ActualStroke = item.ActualStroke;
            this.ActualStrokeThickness = item.ActualStrokeThickness;
            this.ActualStrokeDashArray = item.ActualStrokeDashArray;
            this.ActualOpacity = item.ActualOpacity;
            this.ZIndex = item.ZIndex;
        }

        /// <summary>
        /// Gets or sets the Start Node Key.
        /// </summary>
        public object StartNodeKey { get; set; }
        /// <summary>
        /// Gets or sets the End Node Key.
        /// </summary>
        public object EndNodeKey { get; set; }
        /// <summary>
        /// gets or sets the type of the Connection.
        /// </summary>
        public DiagramConnectionType ConnectionType { get; set; }
        /// <summary>
        /// Gets or sets the Start Cap Type.
        /// </summary>
        public DiagramConnectionCapType StartCapType { get; set; }
        /// <summary>
        /// Gets or sets the End Cap Type.
        /// </summary>
        public DiagramConnectionCapType EndCapType { get; set; }
        /// <summary>
        /// Gets or sets the Path.
        /// </summary>
        public PathVisualData Path { get; set; }
        /// <summary>
        /// Gets or sets the start position.
        /// </summary>
        public Point StartPosition { get; set; }
        /// <summary>
        /// Gets or sets the end position.
        /// </summary>
        public Point EndPosition { get; set; }
        /// <summary>
        /// Gets or sets the start cap size.
        /// </summary>
        public Size StartCapSize { get; set; }
        /// <summary>
        /// Gets or sets the end cap size.
        /// </summary>
        public Size EndCapSize { get; set; }
        /// <summary>
        /// Gets or sets the actual start cap type.
        /// </summary>
        public DiagramConnectionCapType ActualStartCapType { get; set; }
        /// <summary>
        /// Gets or sets the actual end cap type.
        /// </summary>
        public DiagramConnectionCapType ActualEndCapType { get; set; }
        /// <summary>
        /// Gets or sets the actual start cap size.
        /// </summary>
        public Size ActualStartCapSize { get; set; }
        /// <summary>
        /// Gets or sets the actual end cap size.
        /// </summary>
        public Size ActualEndCapSize { get; set; }
        /// <summary>
        /// Gets or sets the value of the displayed member path.
        /// </summary>
        public string DisplayedMemberPathValue { get; set; }

        /// <summary>
        /// Gets or sets the visual state of the start cap presenter.
        /// </summary>
        public DiagramConnectionCapPresenterVisualData StartCapPresenter { get; set; }

        /// <summary>
        /// Gets or sets the visual state of the end cap presenter.
        /// </summary>
        public DiagramConnectionCapPresenterVisualData EndCapPresenter { get; set; }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public override string Serialize()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets or sets the actualized view connection line jumps.
        /// </summary>
        public Dictionary<DiagramConnection, List<Point>> ConnectionLineJumps { get; set; }
    }

    /// <summary>
    /// Contains the visual state of the diagram connection cap presenter.
    /// </summary>
    public class DiagramConnectionCapPresenterVisualData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramConnectionCapPresenterVisualData"/> class.
        /// </summary>
        /// <param name="dccp">The diagram connection cap presenter to save visual state for.</param>
        public DiagramConnectionCapPresenterVisualData(DiagramConnectionCapPresenter dccp)
        {
            this.LineOffset = dccp.LineOffset;
            this.UseRotation = dccp.UseRotation;
            this.PlacementOffset = dccp.PlacementOffset;

            this.X = Canvas.GetLeft(dccp);
            this.Y = Canvas.GetTop(dccp);
            this.Transform = dccp.RenderTransform;

            if (this.Transform is RotateTransform)
            {
                this.Angle = ((RotateTransform)this.Transform).Angle;
            }
        }

        /// <summary>
        /// Gets the line offset.
        /// </summary>
        public double LineOffset { get; set; }

        /// <summary>
        /// Gets a value indicating whether to use rotation.
        /// </summary>
        public bool UseRotation { get; set; }

        /// <summary>
        /// Gets the connection cap placement offset.
        /// </summary>
        public double PlacementOffset { get; set; }

        /// <summary>
        /// Gets or sets the x position of the cap canvas.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the y position of the cap canvas.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the render transform of the cap canvas.
        /// </summary>
        public Transform Transform { get; set; }

        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        public double Angle { get; set; }
    }

    /// <summary>
    /// Contains general item visual data used for rendering.
    /// </summary>
    public class DiagramItemVisualData
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        public object Key { get; set; }

        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the Width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the Height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets the Content.
        /// </summary>
        public object Content { get; set; }

        /// <summary>
        /// Gets or sets whether the item is selected.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets whether the item is visible .
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets the Appearance.
        /// </summary>
        public PrimitiveAppearanceData Appearance { get; set; }

        /// <summary>
        /// Gets or sets the StrokeDashArray.
        /// </summary>
        public List<double> StrokeDashArray { get; set; }


        /// <summary>
        /// Gets or sets the FontBrush.
        /// </summary>
        public ColorData FontBrush { get; set; }


        /// <summary>
        /// Gets or sets the FontFamily.
        /// </summary>
        public FontFamily FontFamily { get; set; }

        /// <summary>
        /// Determines the FontSize.
        /// </summary>
        public double FontSize { get; set; }

        /// <summary>
        /// Gets or sets the FontStyle.
        /// </summary>
        public FontStyle? FontStyle { get; set; }

        /// <summary>
        /// Gets or sets the FontWeight.
        /// </summary>
        public Nullable<FontWeight> FontWeight { get; set; }

        /// <summary>
        /// Gets or sets the ActualFill.
        /// </summary>
        public ColorData ActualFill { get; set; }

        /// <summary>
        /// Gets or sets the ActualFontBrush.
        /// </summary>
        public ColorData ActualFontBrush { get; set; }

        /// <summary>
        /// Gets or sets the ActualFontFamily.
        /// </summary>
        public FontFamily ActualFontFamily { get; set; }

        /// <summary>
        /// Gets or sets the ActualFontSize.
        /// </summary>
        public double ActualFontSize { get; set; }

        /// <summary>
        /// Gets or sets the ActualFontStyle.
        /// </summary>
        public FontStyle? ActualFontStyle { get; set; }

        /// <summary>
        /// Gets or sets the ActualFontWeight.
        /// </summary>
        public FontWeight? ActualFontWeight { get; set; }

        /// <summary>
        /// Gets or sets the actual item stroke.
        /// </summary>
        public ColorData ActualStroke { get; set; }

        /// <summary>
        /// Gets or sets the actual item stroke thickness.
        /// </summary>
        public double ActualStrokeThickness { get; set; }

        /// <summary>
        /// Gets or sets the ActualStrokeDashArray.
        /// </summary>
        public List<double> ActualStrokeDashArray { get; set; }

        /// <summary>
        /// Gets or sets the ActualOpacity.
        /// </summary>
        public double ActualOpacity { get; set; }

        /// <summary>
        /// Gets or sets the IsAttached.
        /// </summary>
        public bool IsAttached { get; set; }
        /// <summary>
        /// Gets or sets the ZIndex.
        /// </summary>
        public int ZIndex { get; set; }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public virtual string Serialize()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Contains node visual data used for rendering.
    /// </summary>
    public class DiagramNodeVisualData : DiagramItemVisualData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramNodeVisualData"/> class.
        /// </summary>
        public DiagramNodeVisualData() { }


        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramNodeVisualData"/> class from general item visual data.
        /// </summary>
        public DiagramNodeVisualData(DiagramItemVisualData item)
        {
            this.Key = item.Key;
            this.X = item.X;
            this.Y = item.Y;
            this.Width = item.Width;
            this.Height = item.Height;
            this.Content = item.Content;
            this.IsSelected = item.IsSelected;
            this.IsAttached = item.IsAttached;
            this.IsVisible = item.IsVisible;
            this.Appearance = item.Appearance;
            this.StrokeDashArray = item.StrokeDashArray;
            this.FontBrush = item.FontBrush;
            this.FontFamily = item.FontFamily;
            this.FontSize = item.FontSize;
            this.FontStyle = item.FontStyle;
            this.FontWeight = item.FontWeight;
            this.ActualFill = item.ActualFill;
            this.ActualFontBrush = item.ActualFontBrush;
            this.ActualFontFamily = item.ActualFontFamily;
            this.ActualFontSize = item.ActualFontSize;
            this.ActualFontStyle = item.ActualFontStyle;
            this.ActualFontWeight = item.ActualFontWeight;
            this.ActualStroke = item.ActualStroke;
            this.ActualStrokeThickness = item.ActualStrokeThickness;
            this.ActualStrokeDashArray = item.ActualStrokeDashArray;
            this.ActualOpacity = item.ActualOpacity;
            this.ZIndex = item.ZIndex;
        }

        /// <summary>
        /// Gets or sets the ShapeType.
        /// </summary>
        public DiagramShapeType ShapeType { get; set; }
        /// <summary>
        /// Gets or sets the value of the displayed member path.
        /// </summary>
        public string DisplayedMemberPathValue { get; set; }

        /// <summary>
        /// Gets or sets the list of geometry to use in a renderer.
        /// </summary>
        public List<GeometryData> Geometry { get; set; }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public override string Serialize()
        {
            throw new NotImplementedException();
        }

    }

    /// <summary>
    /// Contains diagram items, such as the DiagramNodes and DiagramConnections.
    /// </summary>
    public class DiagramItemsVisualData : List<DiagramItemVisualData>
    {
        // intentionally empty
    }

    /// <summary>
    /// Contains handle visual data used for rendering.
    /// </summary>
    public class DiagramHandleVisualData
    {
        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the Width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the Height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets the Appearance of the Handle.
        /// </summary>
        public PrimitiveAppearanceData Appearance { get; set; }

        /// <summary>
        /// Scales the VisualData by the viewport.
        /// </summary>
        public virtual void ScaleByViewport()
        {
        }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// CornerResize handle visual data.
    /// </summary>
    public class DiagramCornerResizeHandleVisualData : DiagramHandleVisualData
    {
        // intentionally empty
    }

    /// <summary>
    /// SideResize handle visual data.
    /// </summary>
    public class DiagramSideResizeHandleVisualData : DiagramHandleVisualData
    {
        // intentionally empty
    }

    /// <summary>
    /// Contains connection point visual data used for rendering.
    /// </summary>
    public class DiagramConnectionPointsLayerVisualData
    {
        private List<DiagramConnectionPointPresenterVisualData> _connectionPointPresenters;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramConnectionPointsLayerVisualData"/> class.
        /// </summary>
        public DiagramConnectionPointsLayerVisualData()
        {
            this._connectionPointPresenters = new List<DiagramConnectionPointPresenterVisualData>();
        }

        /// <summary>
        /// Gets or sets the collection of connection point presenters.
        /// </summary>
        public List<DiagramConnectionPointPresenterVisualData> ConnectionPointPresenters
        {
            get { return this._connectionPointPresenters; }
            set { this._connectionPointPresenters = value; }
        }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Contains connection point presenter visual data used for rendering.
    /// </summary>
    public class DiagramConnectionPointPresenterVisualData
    {
        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the inner rectangle X.
        /// </summary>
        public double InnerRectangleX { get; set; }

        /// <summary>
        /// Gets or sets the inner rectangle Y.
        /// </summary>
        public double InnerRectangleY { get; set; }

        /// <summary>
        /// Gets or sets the Width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the Height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets the Visibility.
        /// </summary>
        public Visibility Visibility { get; set; }

        /// <summary>
        /// Gets or sets the VisualData for the InnerRectangle.
        /// </summary>
        public RectangleVisualData InnerRectangle { get; set; }

        /// <summary>
        /// Gets or sets the VisualData for the OuterRectangle.
        /// </summary>
        public RectangleVisualData OuterRectangle { get; set; }

        /// <summary>
        /// Scales the VisualData by the viewport.
        /// </summary>
        public virtual void ScaleByViewport()
        {
        }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// ConnectionDrawingHanlde visual data.
    /// </summary>
    public class DiagramConnectionDrawingHandleVisualData : DiagramHandleVisualData
    {
        // intentionally empty
    }

    /// <summary>
    /// Contains handles layer visual data used for rendering.
    /// </summary>
    public class DiagramHandlesLayer
    {
        private List<DiagramHandleVisualData> _handles;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramHandlesLayer" /> class.
        /// </summary>
        public DiagramHandlesLayer()
        {
            this._handles = new List<DiagramHandleVisualData>();
        }

        /// <summary>
        /// Gets or sets the ResizeRectangle.
        /// </summary>
        public RectangleVisualData ResizeRectangle { get; set; }

        /// <summary>
        /// Gets or sets the Handles.
        /// </summary>
        public List<DiagramHandleVisualData> Handles { get { return this._handles; } set { this._handles = value; } }

        /// <summary>
        /// Adds a handle.
        /// </summary>
        /// <param name="handle">Handle</param>
        public void Add(DiagramHandleVisualData handle)
        {
            this._handles.Add(handle);
        }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Contains main grid visual data used for rendering.
    /// </summary>
    public class DiagramMainGridVisualData
    {
        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the ScaleX.
        /// </summary>
        public double ScaleX { get; set; }

        /// <summary>
        /// Gets or sets the ScaleY.
        /// </summary>
        public double ScaleY { get; set; }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            throw new NotImplementedException();
        }
    }


    /// <summary>
    /// Contains bound orders visual data used for rendering.
    /// </summary>
    public class DiagramBoundsManagerVisualData
    {
        /// <summary>
        /// Gets or sets the TopValues.
        /// </summary>
        public System.Collections.ArrayList TopValues { get; set; }

        /// <summary>
        /// Gets or sets the LeftValues.
        /// </summary>
        public System.Collections.ArrayList LeftValues { get; set; }

        /// <summary>
        /// Gets or sets the BottomValues.
        /// </summary>
        public System.Collections.ArrayList BottomValues { get; set; }

        /// <summary>
        /// Gets or sets the RightValues.
        /// </summary>
        public System.Collections.ArrayList RightValues { get; set; }

        /// <summary>
        /// Gets or sets the TopIndexes.
        /// </summary>
        public DiagramBoundsIndexesListVisualData TopIndexes { get; set; }

        /// <summary>
        /// Gets or sets the LeftIndexes.
        /// </summary>
        public DiagramBoundsIndexesListVisualData LeftIndexes { get; set; }

        /// <summary>
        /// Gets or sets the BottomIndexes.
        /// </summary>
        public DiagramBoundsIndexesListVisualData BottomIndexes { get; set; }

        /// <summary>
        /// Gets or sets the RightIndexes.
        /// </summary>
        public DiagramBoundsIndexesListVisualData RightIndexes { get; set; }

        /// <summary>
        /// Serializes using the Infragistics open java syntax.
        /// </summary>
        /// <returns>Serialized diagram text to create the Infragistics framework using our open java syntax.</returns>
        public string Serialize()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Contains bound indexes list visual data used for rendering.
    /// </summary>
    public class DiagramBoundsIndexesListVisualData : List<DiagramBoundsIndexesVisualData>
    {
        internal DiagramBoundsIndexesListVisualData(List<BoundIndexes> indexes)
        {
            foreach (var boundIndexes in indexes)
            {
                this.Add(new DiagramBoundsIndexesVisualData(boundIndexes));
            }
        }
    }

    /// <summary>
    /// Contains bound indexes visual data used for rendering.
    /// </summary>
    public class DiagramBoundsIndexesVisualData
    {
        internal DiagramBoundsIndexesVisualData(BoundIndexes boundIndexes)
        {
            this.DiagramItem = boundIndexes.DiagramItem.ExportViewShapes();
            this.Top = boundIndexes.Top;
            this.Left = boundIndexes.Left;
            this.Right = boundIndexes.Right;
            this.Bottom = boundIndexes.Bottom;
        }

        /// <summary>
        /// Gets or sets the DiagramItem.
        /// </summary>
        public DiagramItemVisualData DiagramItem { get; set; }

        /// <summary>
        /// Gets or sets the Top offset.
        /// </summary>
        public int Top { get; set; }

        /// <summary>
        /// Gets or sets the Left offset.
        /// </summary>
        public int Left { get; set; }

        /// <summary>
        /// Gets or sets the Right offset.
        /// </summary>
        public int Right { get; set; }

        /// <summary>
        /// Gets or sets the Bottom offset.
        /// </summary>
        public int Bottom { get; set; }
    }
}
