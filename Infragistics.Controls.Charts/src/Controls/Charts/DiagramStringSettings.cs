using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;

namespace Infragistics.Controls.Charts
{
	// <summary>
	// Defines the strings that the XamDiagram control uses.
	// </summary>
	public class DiagramStringSettings : INotifyPropertyChanged
	{
		private string _toolboxHeader;
		private string _contextMenuGeneralHeaderTitle;
		private string _contextMenuShapeHeaderTitle;
		private string _contextMenuConnectionHeaderTitle;
		private string _contextMenuSizeHeaderTitle;
		private string _contextMenuTextHeaderTitle;
		private string _contextMenuShapeFill;
		private string _contextMenuShapeOpacity;
		private string _contextMenuShapeWidth;
		private string _contextMenuShapeHeight;
		private string _contextMenuShapeStartPointX;
		private string _contextMenuShapeStartPointY;
		private string _contextMenuConnectionStartPointX;
		private string _contextMenuConnectionStartPointY;
		private string _contextMenuConnectionEndPointX;
		private string _contextMenuConnectionEndPointY;
		private string _contextMenuLineStroke;
		private string _contextMenuLineThickness;
		private string _contextMenuLineDashType;
		private string _contextMenuLineStart;
		private string _contextMenuLineEnd;
		private string _contextMenuLineStartSize;
		private string _contextMenuLineEndSize;
		private string _contextMenuConnectionTypeStraight;
		private string _contextMenuConnectionTypeRightAngle;
		private string _contextMenuCutCommand;
		private string _contextMenuCopyCommand;
		private string _contextMenuPasteCommand;
		private string _contextMenuDeleteCommand;
		private string _contextMenuSendToBackCommand;
		private string _contextMenuBringToFrontCommand;
		private string _contextMenuSendBackwardCommand;
		private string _contextMenuBringForwardCommand;
		private string _contextMenuSendToBackCommandFull;
		private string _contextMenuBringToFrontCommandFull;
		private string _contextMenuSendBackwardCommandFull;
		private string _contextMenuBringForwardCommandFull;
		private string _maintainAspectRatioText;
		private string _connectionText;

		// <summary>
		// The tooltip header text that shows above the toolbox.
		// </summary>
		// <remarks>
		// This property is only applicable if you are using the predefined <see cref="Shapes.ShapeFactory"/> and <see cref="Connectors.ConnectorFactory"/> 
		// method toolbox. If you are using a custom toolbox this property will have no affect.
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ToolboxHeaderText
		{
			get
			{
				return this._toolboxHeader;
			}
			set
			{
				if (this._toolboxHeader != value)
				{
					this._toolboxHeader = value;
					OnPropertyChanged("ToolboxHeaderText");
				}
			}
		}

		// <summary>
		// The general header text that shows at the top of the context menu, when no shapes or connectors are selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuGeneralHeaderText
		{
			get
			{
				return this._contextMenuGeneralHeaderTitle;
			}
			set
			{
				if (this._contextMenuGeneralHeaderTitle != value)
				{
					this._contextMenuGeneralHeaderTitle = value;
					OnPropertyChanged("ContextMenuGeneralHeaderText");
				}
			}
		}

		// <summary>
		// The shape header text that shows at the top of the context menu, when a shape is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuShapeHeaderText
		{
			get
			{
				return this._contextMenuShapeHeaderTitle;
			}
			set
			{
				if (this._contextMenuShapeHeaderTitle != value)
				{
					this._contextMenuShapeHeaderTitle = value;
					OnPropertyChanged("ContextMenuShapeHeaderText");
				}
			}
		}

		// <summary>
		// The connection header text that shows at the top of the context menu, when a shape connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuConnectionHeaderText
		{
			get
			{
				return this._contextMenuConnectionHeaderTitle;
			}
			set
			{
				if (this._contextMenuConnectionHeaderTitle != value)
				{
					this._contextMenuConnectionHeaderTitle = value;
					OnPropertyChanged("ContextMenuConnectionHeaderText");
				}
			}
		}

		// <summary>
		// The size header text that shows at the bolth of the context menu when any selection occurs.
		// </summary>
		// <remarks>
		// The size options change based on the selection.
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuSizeHeaderText
		{
			get
			{
				return this._contextMenuSizeHeaderTitle;
			}
			set
			{
				if (this._contextMenuSizeHeaderTitle != value)
				{
					this._contextMenuSizeHeaderTitle = value;
					OnPropertyChanged("ContextMenuSizeHeaderText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the text options in the context menu, when a shape is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuTextHeaderText
		{
			get
			{
				return this._contextMenuTextHeaderTitle;
			}
			set
			{
				if (this._contextMenuTextHeaderTitle != value)
				{
					this._contextMenuTextHeaderTitle = value;
					OnPropertyChanged("ContextMenuTextHeaderText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the fill options in the context menu, when a shape is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuShapeFillText
		{
			get
			{
				return this._contextMenuShapeFill;
			}
			set
			{
				if (this._contextMenuShapeFill != value)
				{
					this._contextMenuShapeFill = value;
					OnPropertyChanged("ContextMenuShapeFillText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the opacity options in the context menu, when a shape is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuShapeOpacityText
		{
			get
			{
				return this._contextMenuShapeOpacity;
			}
			set
			{
				if (this._contextMenuShapeOpacity != value)
				{
					this._contextMenuShapeOpacity = value;
					OnPropertyChanged("ContextMenuShapeOpacityText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the width option in the context menu, when a shape is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuShapeWidthText
		{
			get
			{
				return this._contextMenuShapeWidth;
			}
			set
			{
				if (this._contextMenuShapeWidth != value)
				{
					this._contextMenuShapeWidth = value;
					OnPropertyChanged("ContextMenuShapeWidthText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the height option in the context menu, when a shape is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuShapeHeightText
		{
			get
			{
				return this._contextMenuShapeHeight;
			}
			set
			{
				if (this._contextMenuShapeHeight != value)
				{
					this._contextMenuShapeHeight = value;
					OnPropertyChanged("ContextMenuShapeHeightText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the start point X option in the context menu, when a shape is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuShapeStartPointXText
		{
			get
			{
				return this._contextMenuShapeStartPointX;
			}
			set
			{
				if (this._contextMenuShapeStartPointX != value)
				{
					this._contextMenuShapeStartPointX = value;
					OnPropertyChanged("ContextMenuShapeStartPointXText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the start point Y option in the context menu, when a shape is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuShapeStartPointYText
		{
			get
			{
				return this._contextMenuShapeStartPointY;
			}
			set
			{
				if (this._contextMenuShapeStartPointY != value)
				{
					this._contextMenuShapeStartPointY = value;
					OnPropertyChanged("ContextMenuShapeStartPointYText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the start point X option in the context menu, when a connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuConnectionStartPointXText
		{
			get
			{
				return this._contextMenuConnectionStartPointX;
			}
			set
			{
				if (this._contextMenuConnectionStartPointX != value)
				{
					this._contextMenuConnectionStartPointX = value;
					OnPropertyChanged("ContextMenuConnectionStartPointXText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the start point Y option in the context menu, when a connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuConnectionStartPointYText
		{
			get
			{
				return this._contextMenuConnectionStartPointY;
			}
			set
			{
				if (this._contextMenuConnectionStartPointY != value)
				{
					this._contextMenuConnectionStartPointY = value;
					OnPropertyChanged("ContextMenuConnectionStartPointYText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the end point X option in the context menu, when a connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuConnectionEndPointXText
		{
			get
			{
				return this._contextMenuConnectionEndPointX;
			}
			set
			{
				if (this._contextMenuConnectionEndPointX != value)
				{
					this._contextMenuConnectionEndPointX = value;
					OnPropertyChanged("ContextMenuConnectionEndPointXText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the end point Y option in the context menu, when a connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuConnectionEndPointYText
		{
			get
			{
				return this._contextMenuConnectionEndPointY;
			}
			set
			{
				if (this._contextMenuConnectionEndPointY != value)
				{
					this._contextMenuConnectionEndPointY = value;
					OnPropertyChanged("ContextMenuConnectionEndPointYText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the stroke options in the context menu, when a line based shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuLineStrokeText
		{
			get
			{
				return this._contextMenuLineStroke;
			}
			set
			{
				if (this._contextMenuLineStroke != value)
				{
					this._contextMenuLineStroke = value;
					OnPropertyChanged("ContextMenuLineStrokeText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the thickness options in the context menu, when a line based shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuLineThicknessText
		{
			get
			{
				return this._contextMenuLineThickness;
			}
			set
			{
				if (this._contextMenuLineThickness != value)
				{
					this._contextMenuLineThickness = value;
					OnPropertyChanged("ContextMenuLineThicknessText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the dash style options in the context menu, when a line based shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuLineDashTypeText
		{
			get
			{
				return this._contextMenuLineDashType;
			}
			set
			{
				if (this._contextMenuLineDashType != value)
				{
					this._contextMenuLineDashType = value;
					OnPropertyChanged("ContextMenuLineDashTypeText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the start type options in the context menu, when a line based shape or connection is selected.
		// </summary>
		// <remarks>
		// The end type options are under the <see cref="ContextMenuLineEndText">ContextMenuLineEndText</see> property.
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuLineStartText
		{
			get
			{
				return this._contextMenuLineStart;
			}
			set
			{
				if (this._contextMenuLineStart != value)
				{
					this._contextMenuLineStart = value;
					OnPropertyChanged("ContextMenuLineStartText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the end type options in the context menu, when a line based shape or connection is selected.
		// </summary>
		// <remarks>
		// The start type options are under the <see cref="ContextMenuLineStartText">ContextMenuLineStartText</see> property.
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuLineEndText
		{
			get
			{
				return this._contextMenuLineEnd;
			}
			set
			{
				if (this._contextMenuLineEnd != value)
				{
					this._contextMenuLineEnd = value;
					OnPropertyChanged("ContextMenuLineEndText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the start size options in the context menu, when a line based shape or connection is selected.
		// </summary>
		// <remarks>
		// The end size options are under the <see cref="ContextMenuLineEndSizeText">ContextMenuLineEndSizeText</see> property.
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuLineStartSizeText
		{
			get
			{
				return this._contextMenuLineStartSize;
			}
			set
			{
				if (this._contextMenuLineStartSize != value)
				{
					this._contextMenuLineStartSize = value;
					OnPropertyChanged("ContextMenuLineStartSizeText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the end size options in the context menu, when a line based shape or connection is selected.
		// </summary>
		// <remarks>
		// The start size options are under the <see cref="ContextMenuLineStartSizeText">ContextMenuLineStartSizeText</see> property.
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuLineEndSizeText
		{
			get
			{
				return this._contextMenuLineEndSize;
			}
			set
			{
				if (this._contextMenuLineEndSize != value)
				{
					this._contextMenuLineEndSize = value;
					OnPropertyChanged("ContextMenuLineEndSizeText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the straight connection option in the context menu, when a connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuConnectionTypeStraightText
		{
			get
			{
				return this._contextMenuConnectionTypeStraight;
			}
			set
			{
				if (this._contextMenuConnectionTypeStraight != value)
				{
					this._contextMenuConnectionTypeStraight = value;
					OnPropertyChanged("ContextMenuConnectionTypeStraightText");
				}
			}
		}

		// <summary>
		// The text header text that shows above the right angle connection option in the context menu, when a connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuConnectionTypeRightAngleText
		{
			get
			{
				return this._contextMenuConnectionTypeRightAngle;
			}
			set
			{
				if (this._contextMenuConnectionTypeRightAngle != value)
				{
					this._contextMenuConnectionTypeRightAngle = value;
					OnPropertyChanged("ContextMenuConnectionTypeRightAngleText");
				}
			}
		}

		// <summary>
		// The text that shows for the cut option in the context menu, when a shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuCutCommandText
		{
			get
			{
				return this._contextMenuCutCommand;
			}
			set
			{
				if (this._contextMenuCutCommand != value)
				{
					this._contextMenuCutCommand = value;
					OnPropertyChanged("ContextMenuCutCommandText");
				}
			}
		}

		// <summary>
		// The text that shows for the copy option in the context menu, when a shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuCopyCommandText
		{
			get
			{
				return this._contextMenuCopyCommand;
			}
			set
			{
				if (this._contextMenuCopyCommand != value)
				{
					this._contextMenuCopyCommand = value;
					OnPropertyChanged("ContextMenuCopyCommandText");
				}
			}
		}

		// <summary>
		// The text that shows for the paste option in the context menu, when a shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuPasteCommandText
		{
			get
			{
				return this._contextMenuPasteCommand;
			}
			set
			{
				if (this._contextMenuPasteCommand != value)
				{
					this._contextMenuPasteCommand = value;
					OnPropertyChanged("ContextMenuPasteCommandText");
				}
			}
		}

		// <summary>
		// The text that shows for the delete option in the context menu, when a shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuDeleteCommandText
		{
			get
			{
				return this._contextMenuDeleteCommand;
			}
			set
			{
				if (this._contextMenuDeleteCommand != value)
				{
					this._contextMenuDeleteCommand = value;
					OnPropertyChanged("ContextMenuDeleteCommandText");
				}
			}
		}

		// <summary>
		// The text that shows for the send-to-back option in the context menu, when a shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuSendToBackCommandText
		{
			get
			{
				return this._contextMenuSendToBackCommand;
			}
			set
			{
				if (this._contextMenuSendToBackCommand != value)
				{
					this._contextMenuSendToBackCommand = value;
					OnPropertyChanged("ContextMenuSendToBackCommandText");
				}
			}
		}

		// <summary>
		// The text that shows for the bring-to-front option in the context menu, when a shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuBringToFrontCommandText
		{
			get
			{
				return this._contextMenuBringToFrontCommand;
			}
			set
			{
				if (this._contextMenuBringToFrontCommand != value)
				{
					this._contextMenuBringToFrontCommand = value;
					OnPropertyChanged("ContextMenuBringToFrontCommandText");
				}
			}
		}

		// <summary>
		// The text that shows for the send-backward option in the context menu, when a shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuSendBackwardCommandText
		{
			get
			{
				return this._contextMenuSendBackwardCommand;
			}
			set
			{
				if (this._contextMenuSendBackwardCommand != value)
				{
					this._contextMenuSendBackwardCommand = value;
					OnPropertyChanged("ContextMenuSendBackwardCommandText");
				}
			}
		}

		// <summary>
		// The text that shows for the bring-forward option in the context menu, when a shape or connection is selected.
		// </summary>
		// <remarks>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuBringForwardCommandText
		{
			get
			{
				return this._contextMenuBringForwardCommand;
			}
			set
			{
				if (this._contextMenuBringForwardCommand != value)
				{
					this._contextMenuBringForwardCommand = value;
					OnPropertyChanged("ContextMenuBringForwardCommandText");
				}
			}
		}

		// <summary>
		// The text that shows for the send-to-back option in the context menu, when a shape or connection is selected and the text is set to show full text.
		// </summary>
		// <remarks>
		// <para>
		// The <see cref="SizableContextMenuOption"/> enum is used to set the size of the text.
		// </para>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuSendToBackCommandFullText
		{
			get
			{
				return this._contextMenuSendToBackCommandFull;
			}
			set
			{
				if (this._contextMenuSendToBackCommandFull != value)
				{
					this._contextMenuSendToBackCommandFull = value;
					OnPropertyChanged("ContextMenuSendToBackCommandFullText");
				}
			}
		}

		// <summary>
		// The text that shows for the bring-to-front option in the context menu, when a shape or connection is selected and the text is set to show full text.
		// </summary>
		// <remarks>
		// <para>
		// The <see cref="SizableContextMenuOption"/> enum is used to set the size of the text.
		// </para>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuBringToFrontCommandFullText
		{
			get
			{
				return this._contextMenuBringToFrontCommandFull;
			}
			set
			{
				if (this._contextMenuBringToFrontCommandFull != value)
				{
					this._contextMenuBringToFrontCommandFull = value;
					OnPropertyChanged("ContextMenuBringToFrontCommandFullText");
				}
			}
		}

		// <summary>
		// The text that shows for the send-backward option in the context menu, when a shape or connection is selected and the text is set to show full text.
		// </summary>
		// <remarks>
		// <para>
		// The <see cref="SizableContextMenuOption"/> enum is used to set the size of the text.
		// </para>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuSendBackwardCommandFullText
		{
			get
			{
				return this._contextMenuSendBackwardCommandFull;
			}
			set
			{
				if (this._contextMenuSendBackwardCommandFull != value)
				{
					this._contextMenuSendBackwardCommandFull = value;
					OnPropertyChanged("ContextMenuSendBackwardCommandFullText");
				}
			}
		}

		// <summary>
		// The text that shows for the bring-forward option in the context menu, when a shape or connection is selected and the text is set to show full text.
		// </summary>
		// <remarks>
		// <para>
		// The <see cref="SizableContextMenuOption"/> enum is used to set the size of the text.
		// </para>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ContextMenuBringForwardCommandFullText
		{
			get
			{
				return this._contextMenuBringForwardCommandFull;
			}
			set
			{
				if (this._contextMenuBringForwardCommandFull != value)
				{
					this._contextMenuBringForwardCommandFull = value;
					OnPropertyChanged("ContextMenuBringForwardCommandFullText");
				}
			}
		}

		// <summary>
		// The text that shows for the maintain aspect ratio switch.
		// </summary>
		// <remarks>
		// <para>
		// The maintain aspect ratio <see cref="XamSwitch"/> shows under the width and height options in the context menu.
		// </para>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string MaintainAspectRatioText
		{
			get
			{
				return this._maintainAspectRatioText;
			}
			set
			{
				if (this._maintainAspectRatioText != value)
				{
					this._maintainAspectRatioText = value;
					OnPropertyChanged("MaintainAspectRatioText");
				}
			}
		}

		// <summary>
		// The text that shows for the straight connection switch.
		// </summary>
		// <remarks>
		// <para>
		// The straight connection <see cref="XamSwitch"/> shows next to the connection type under the shapes that are on either side of the connection.
		// </para>
		// <para>
		// For <see cref="PresentationAutomation.Name(DependencyObject)">AutomationProperties.Name</see> and to Microsoft's coding guidelines.
		// </para>
		// </remarks>
		public string ConnectionText
		{
			get { return this._connectionText; }
			set
			{
				if (this._connectionText != value)
				{
					this._connectionText = value;
					OnPropertyChanged("ConnectionText");
				}
			}
		}

		// <summary>
		// DiagramStringSettings constructor.
		// </summary>
		public DiagramStringSettings()
		{
			this._toolboxHeader = XamDiagram.GetString("ToolboxHeader");
			this._contextMenuGeneralHeaderTitle = XamDiagram.GetString("ContextMenuGeneralHeaderTitle");
			this._contextMenuShapeHeaderTitle = XamDiagram.GetString("ContextMenuShapeHeaderTitle");
			this._contextMenuConnectionHeaderTitle = XamDiagram.GetString("ContextMenuConnectionHeaderTitle");
			this._contextMenuSizeHeaderTitle = XamDiagram.GetString("ContextMenuSizeHeaderTitle");
			this._contextMenuTextHeaderTitle = XamDiagram.GetString("ContextMenuTextHeaderTitle");
			this._contextMenuShapeFill = XamDiagram.GetString("ContextMenuShapeFill");
			this._contextMenuShapeOpacity = XamDiagram.GetString("ContextMenuShapeOpacity");
			this._contextMenuShapeWidth = XamDiagram.GetString("ContextMenuShapeWidth");
			this._contextMenuShapeHeight = XamDiagram.GetString("ContextMenuShapeHeight");
			this._contextMenuShapeStartPointX = XamDiagram.GetString("ContextMenuShapeStartPointX");
			this._contextMenuShapeStartPointY = XamDiagram.GetString("ContextMenuShapeStartPointY");
			this._contextMenuConnectionStartPointX = XamDiagram.GetString("ContextMenuConnectionStartPointX");
			this._contextMenuConnectionStartPointY = XamDiagram.GetString("ContextMenuConnectionStartPointY");
			this._contextMenuConnectionEndPointX = XamDiagram.GetString("ContextMenuConnectionEndPointX");
			this._contextMenuConnectionEndPointY = XamDiagram.GetString("ContextMenuConnectionEndPointY");
			this._contextMenuLineStroke = XamDiagram.GetString("ContextMenuLineStroke");
			this._contextMenuLineThickness = XamDiagram.GetString("ContextMenuLineThickness");
			this._contextMenuLineDashType = XamDiagram.GetString("ContextMenuLineDashType");
			this._contextMenuLineStart = XamDiagram.GetString("ContextMenuLineStart");
			this._contextMenuLineEnd = XamDiagram.GetString("ContextMenuLineEnd");
			this._contextMenuLineStartSize = XamDiagram.GetString("ContextMenuLineStartSize");
			this._contextMenuLineEndSize = XamDiagram.GetString("ContextMenuLineEndSize");
			this._contextMenuConnectionTypeStraight = XamDiagram.GetString("ContextMenuConnectionTypeStraight");
			this._contextMenuConnectionTypeRightAngle = XamDiagram.GetString("ContextMenuConnectionTypeRightAngle");
			this._contextMenuCutCommand = XamDiagram.GetString("ContextMenuCutCommand");
			this._contextMenuCopyCommand = XamDiagram.GetString("ContextMenuCopyCommand");
			this._contextMenuPasteCommand = XamDiagram.GetString("ContextMenuPasteCommand");
			this._contextMenuDeleteCommand = XamDiagram.GetString("ContextMenuDeleteCommand");
			this._contextMenuSendToBackCommand = XamDiagram.GetString("ContextMenuSendToBackCommand");
			this._contextMenuBringToFrontCommand = XamDiagram.GetString("ContextMenuBringToFrontCommand");
			this._contextMenuSendBackwardCommand = XamDiagram.GetString("ContextMenuSendBackwardCommand");
			this._contextMenuBringForwardCommand = XamDiagram.GetString("ContextMenuBringForwardCommand");
			this._contextMenuSendToBackCommandFull = XamDiagram.GetString("ContextMenuSendToBackCommandFull");
			this._contextMenuBringToFrontCommandFull = XamDiagram.GetString("ContextMenuBringToFrontCommandFull");
			this._contextMenuSendBackwardCommandFull = XamDiagram.GetString("ContextMenuSendBackwardCommandFull");
			this._contextMenuBringForwardCommandFull = XamDiagram.GetString("ContextMenuBringForwardCommandFull");
			this._maintainAspectRatioText = XamDiagram.GetString("MaintainAspectRatioText");
			this._connectionText = XamDiagram.GetString("ConnectionText");
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		// <summary>
		// This method raises the PropertyChanged event.
		// </summary>
		/// <param name="propertyName">The property name that changed.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
