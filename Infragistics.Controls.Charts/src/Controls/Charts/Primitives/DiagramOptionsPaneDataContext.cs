using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Infragistics.Undo;
using System.ComponentModel;

namespace Infragistics.Controls.Charts.Primitives
{
	/// <summary>
	/// Represents the data context of the diagram options pane.
	/// </summary>
	public class DiagramOptionsPaneDataContext : INotifyPropertyChanged, IDataErrorInfo
	{
		private const int MinFontSize = 1;
		private const int MaxFontSize = 3700;

		private List<DiagramNode> _nodes;
		private List<DiagramConnection> _connections;
		private List<DiagramItem> _diagramItems;

		#region Properties

		private DiagramOptionsPaneMode _mode;
		/// <summary>
		/// Gets or sets the mode of the options pane.
		/// </summary>
		public DiagramOptionsPaneMode Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				if (value != _mode)
				{
					_mode = value;
					NotifyPropertyChanged("Mode");
				}
			}
		}

		private IEnumerable<DiagramItem> _items;
		/// <summary>
		/// Gets or sets the list of <see cref="DiagramItem"/> objects associated with the options pane.
		/// </summary>
		public IEnumerable<DiagramItem> Items
		{
			get
			{
				return _items;
			}
			set
			{
				if (value != _items)
				{
					_items = value;
					ResolveInitialValues();
					NotifyPropertyChanged("Items");
				}
			}
		}

		private Brush _fill;
		/// <summary>
		/// Gets or sets the fill value displayed in the options pane.
		/// </summary>
		public Brush Fill
		{
			get 
			{
				return _fill;
			}
			set 
			{
				if (value != _fill)
				{
					_fill = value;
					foreach (var diagramItem in _diagramItems)
					{
						diagramItem.Fill = _fill;
					}
					NotifyPropertyChanged("Fill");
				}
			}
		}

		private Brush _stroke;
		/// <summary>
		/// Gets or sets the stroke value displayed in the options pane.
		/// </summary>
		public Brush Stroke
		{
			get
			{
				return _stroke;
			}
			set 
			{
				if (value != _stroke)
				{
					_stroke = value;
					foreach (var diagramItem in _diagramItems)
					{
						diagramItem.Stroke = _stroke;
					}
					NotifyPropertyChanged("Stroke");
				}
			}
		}

		private double? _strokeThickness;
		/// <summary>
		/// Gets or sets the stroke thickness value displayed in the options pane.
		/// </summary>
		public double? StrokeThickness
		{
			get
			{
				return _strokeThickness;
			}
			set
			{
				if (value != _strokeThickness)
				{
					_strokeThickness = value;
					if (_strokeThickness.HasValue)
					{
						foreach (var diagramItem in _diagramItems)
						{
							diagramItem.StrokeThickness = _strokeThickness.Value;
						}
					}
					NotifyPropertyChanged("StrokeThickness");
				}
			}
		}

		private DoubleCollection _strokeDashArray;
		/// <summary>
		/// Gets or sets the stroke dash array value displayed in the options pane.
		/// </summary>
		public DoubleCollection StrokeDashArray
		{
			get
			{
				return _strokeDashArray;
			}
			set 
			{
				if (value != _strokeDashArray)
				{
					_strokeDashArray = value;
					foreach (var diagramItem in _diagramItems)
					{
						diagramItem.StrokeDashArray = _strokeDashArray;
					}
					NotifyPropertyChanged("StrokeDashArray");
				}
			}
		}

		private object _text;
		/// <summary>
		/// Gets or sets the text value displayed in the options pane.
		/// </summary>
		public object Text
		{
			get
			{
				return _text;
			}
			set 
			{
				if (value != _text)
				{
					_text = value;
					foreach (var diagramItem in _diagramItems)
					{
						if (diagramItem.AllowEditResolved)
						{
							diagramItem.Content = _text;
						}
					}
					NotifyPropertyChanged("Text");
				}
			}
		}

		private double? _width;
		/// <summary>
		/// Gets or sets the width value displayed in the options pane.
		/// </summary>
		public double? Width
		{
			get
			{
				return _width;
			}
			set
			{
				if (value != _width)
				{
					_width = value;
					if (_width.HasValue)
					{
						foreach (var node in _nodes)
						{
							if (node.AllowResizeResolved)
							{
								node.Width = _width.Value;
							}
						}
					}
					ResolveHeight();
					NotifyPropertyChanged("Height");
					NotifyPropertyChanged("Width");
				}
			}
		}

		private void ResolveHeight()
		{
			_height = ResolvedHeight(_nodes[0]);
			for (var i = 1; i < _nodes.Count; i++)
			{
				if (_height != ResolvedHeight(_nodes[i]))
				{
					_height = null;
					break;
				}
			}
		}

		// The declared size, or the laid-out size where none is declared (NaN).
		private static double ResolvedHeight(DiagramNode node)
		{
			return double.IsNaN(node.Height) ? node.ActualHeight : node.Height;
		}

		private static double ResolvedWidth(DiagramNode node)
		{
			return double.IsNaN(node.Width) ? node.ActualWidth : node.Width;
		}

		private double? _height;
		/// <summary>
		/// Gets or sets the height value displayed in the options pane.
		/// </summary>
		public double? Height
		{
			get
			{
				return _height;
			}
			set
			{
				if (value != _height)
				{
					_height = value;
					if (_height.HasValue)
					{
						foreach (var node in _nodes)
						{
							if (node.AllowResizeResolved)
							{
								node.Height = _height.Value;
							}
						}
					}
					ResolveWidth();
					NotifyPropertyChanged("Width");
					NotifyPropertyChanged("Height");
				}
			}
		}

		private void ResolveWidth()
		{
			_width = ResolvedWidth(_nodes[0]);
			for (var i = 1; i < _nodes.Count; i++)
			{
				if (_width != ResolvedWidth(_nodes[i]))
				{
					_width = null;
					break;
				}
			}
		}

		private double? _x;
		/// <summary>
		/// Gets or sets the X value displayed in the options pane.
		/// </summary>
		public double? X
		{
			get
			{
				return _x;
			}
			set
			{
				if (value != _x)
				{
					_x = value;
					if (_x.HasValue)
					{
						foreach (var node in _nodes)
						{
							node.Position = new Point(_x.Value, node.Position.Y);
						}
					}
					NotifyPropertyChanged("X");
				}
			}
		}

		private double? _y;
		/// <summary>
		/// Gets or sets the Y value displayed in the options pane.
		/// </summary>
		public double? Y
		{
			get
			{
				return _y;
			}
			set
			{
				if (value != _y)
				{
					_y = value;
					if (_y.HasValue)
					{
						foreach (var node in _nodes)
						{
							node.Position = new Point(node.Position.X, _y.Value);
						}
					}
					NotifyPropertyChanged("Y");
				}
			}
		}

		private double? _startX;
		/// <summary>
		/// Gets or sets the start X value displayed in the options pane.
		/// </summary>
		public double? StartX
		{
			get
			{
				return _startX;
			}
			set
			{
				if (value != _startX)
				{
					_startX = value;
					if (_startX.HasValue)
					{
						foreach (var connection in _connections)
						{
							connection.StartPosition = new Point(_startX.Value, connection.StartPosition.Y);
						}
					}
					NotifyPropertyChanged("StartX");
				}
			}
		}

		private double? _startY;
		/// <summary>
		/// Gets or sets the start Y value displayed in the options pane.
		/// </summary>
		public double? StartY
		{
			get
			{
				return _startY;
			}
			set
			{
				if (value != _startY)
				{
					_startY = value;
					if (_startY.HasValue)
					{
						foreach (var connection in _connections)
						{
							connection.StartPosition = new Point(connection.StartPosition.X, _startY.Value);
						}
					}
					NotifyPropertyChanged("StartY");
				}
			}
		}

		private double? _endX;
		/// <summary>
		/// Gets or sets the end X value displayed in the options pane.
		/// </summary>
		public double? EndX
		{
			get
			{
				return _endX;
			}
			set
			{
				if (value != _endX)
				{
					_endX = value;
					if (_endX.HasValue)
					{
						foreach (var connection in _connections)
						{
							connection.EndPosition = new Point(_endX.Value, connection.EndPosition.Y);
						}
					}
					NotifyPropertyChanged("EndX");
				}
			}
		}

		private double? _endY;
		/// <summary>
		/// Gets or sets the end Y value displayed in the options pane.
		/// </summary>
		public double? EndY
		{
			get
			{
				return _endY;
			}
			set
			{
				if (value != _endY)
				{
					_endY = value;
					if (_endY.HasValue)
					{
						foreach (var connection in _connections)
						{
							connection.EndPosition = new Point(connection.EndPosition.X, _endY.Value);
						}
					}
					NotifyPropertyChanged("EndY");
				}
			}
		}

		private double? _opacity;
		/// <summary>
		/// Gets or sets the opacity value displayed in the options pane.
		/// </summary>
		public double? Opacity
		{
			get
			{
				return _opacity;
			}
			set
			{
				if (value != _opacity)
				{
					_opacity = value;
					if (_opacity.HasValue)
					{
						foreach (var diagramItem in _diagramItems)
						{
							diagramItem.Opacity = _opacity.Value;
						}
					}
					NotifyPropertyChanged("Opacity");
				}
			}
		}

		private FontFamily _fontFamily;
		/// <summary>
		/// Gets or sets the font family displayed in the options pane.
		/// </summary>
		public FontFamily FontFamily
		{
			get
			{
				return _fontFamily;
			}
			set
			{
				if (value != _fontFamily)
				{
					_fontFamily = value;
					foreach (var diagramItem in _diagramItems)
					{
						diagramItem.FontFamily = _fontFamily;
					}
					NotifyPropertyChanged("FontFamily");
				}
			}
		}

		private bool? _isBold;
		/// <summary>
		/// Gets or sets a value indicating whether the font is bold in the options pane.
		/// </summary>
		public bool? IsBold
		{
			get
			{
				return _isBold;
			}
			set
			{
				if (value != _isBold)
				{
					_isBold = value;
					foreach (var diagramItem in _diagramItems)
					{
						if (_isBold.HasValue && _isBold.Value)
						{
							diagramItem.FontWeight = FontWeights.Bold;
						}
						else
						{
							diagramItem.FontWeight = FontWeights.Normal;
						}
						
					}
					NotifyPropertyChanged("IsBold");
				}
			}
		}

		private bool? _isItalic;
		/// <summary>
		/// Gets or sets a value indicating whether the font is italicized in the options pane.
		/// </summary>
		public bool? IsItalic
		{
			get
			{
				return _isItalic;
			}
			set
			{
				if (value != _isItalic)
				{
					_isItalic = value;
					foreach (var diagramItem in _diagramItems)
					{
						if (_isItalic.HasValue && _isItalic.Value)
						{
							diagramItem.FontStyle = FontStyles.Italic;
						}
						else
						{
							diagramItem.FontStyle = FontStyles.Normal;
						}
					}
					NotifyPropertyChanged("IsItalic");
				}
			}
		}

		private double? _fontSize;
		/// <summary>
		/// Gets or sets the font size displayed in the options pane.
		/// </summary>
		public double? FontSize
		{
			get
			{
				return _fontSize;
			}
			set
			{
				if (value != _fontSize)
				{
					_fontSize = value;
					if (_fontSize.HasValue && _fontSize >= MinFontSize && _fontSize <= MaxFontSize)
					{
						foreach (var diagramItem in _diagramItems)
						{
							diagramItem.FontSize = _fontSize.Value;
						}
					}
					NotifyPropertyChanged("FontSize");
				}
			}
		}

		private DiagramConnectionCapType? _startCapType;
		/// <summary>
		/// Gets or sets the start cap type displayed in the options pane.
		/// </summary>
		public DiagramConnectionCapType? StartCapType
		{
			get
			{
				return _startCapType;
			}
			set
			{
				if (value != _startCapType)
				{
					_startCapType = value;
					if (_startCapType.HasValue)
					{
						foreach (var connection in _connections)
						{
							var old = connection.StartCapType;
							connection.StartCapType = _startCapType.Value;
							connection.StartCapSize = ResolveCapSize(connection.StartCapSize, connection.StartCapType, old);
						}
					}
					NotifyPropertyChanged("StartCapType");
				}
			}
		}

		private double? _startCapSize;
		/// <summary>
		/// Gets or sets the start cap size displayed in the options pane.
		/// </summary>
		public double? StartCapSize
		{
			get
			{
				return _startCapSize;
			}
			set
			{
				if (value != _startCapSize)
				{
					_startCapSize = value;
					if (_startCapSize.HasValue)
					{
						foreach (var connection in _connections)
						{
							connection.StartCapSize = DiagramCapSizeHelper.CalculateNewSize(connection.StartCapSize, _startCapSize.Value, connection.StartCapType);
						}
					}
					NotifyPropertyChanged("StartCapSize");
				}
			}
		}

		private DiagramConnectionCapType? _endCapType;
		/// <summary>
		/// Gets or sets the end cap type displayed in the options pane.
		/// </summary>
		public DiagramConnectionCapType? EndCapType
		{
			get
			{
				return _endCapType;
			}
			set
			{
				if (value != _endCapType)
				{
					_endCapType = value;
					if (_endCapType.HasValue)
					{
						foreach (var connection in _connections)
						{
							var old = connection.EndCapType;
							connection.EndCapType = _endCapType.Value;
							connection.EndCapSize = ResolveCapSize(connection.EndCapSize, connection.EndCapType, old);
						}
					}
					NotifyPropertyChanged("EndCapType");
				}
			}
		}

		private double? _endCapSize;
		/// <summary>
		/// Gets or sets the end cap size displayed in the options pane.
		/// </summary>
		public double? EndCapSize
		{
			get
			{
				return _endCapSize;
			}
			set
			{
				if (value != _endCapSize)
				{
					_endCapSize = value;
					if (_endCapSize.HasValue)
					{
						foreach (var connection in _connections)
						{
							connection.EndCapSize = DiagramCapSizeHelper.CalculateNewSize(connection.EndCapSize, _endCapSize.Value, connection.EndCapType);
						}
					}
					NotifyPropertyChanged("EndCapSize");
				}
			}
		}

		private DiagramConnectionType? _connectionType;
		/// <summary>
		/// Gets or sets the connection type displayed in the options pane.
		/// </summary>
		public DiagramConnectionType? ConnectionType
		{
			get
			{
				return _connectionType;
			}
			set
			{
				if (value != _connectionType)
				{
					_connectionType = value;
					if (_connectionType.HasValue)
					{
						foreach (var connection in _connections)
						{
							connection.ConnectionType = _connectionType.Value;
						}
					}
					NotifyPropertyChanged("ConnectionType");
				}
			}
		}

		private FontWeight? _fontWeight;
		/// <summary>
		/// Gets or sets the font weight displayed in the options pane.
		/// </summary>
		public FontWeight? FontWeight
		{
			get
			{
				return _fontWeight;
			}
			set
			{
				if (value != _fontWeight)
				{
					_fontWeight = value;
					if (_fontWeight.HasValue)
					{
						foreach (var diagramItem in _diagramItems)
						{
							diagramItem.FontWeight = _fontWeight.Value;
						}
					}
					NotifyPropertyChanged("FontWeight");
				}
			}
		}

		private FontStyle? _fontStyle;
		/// <summary>
		/// Gets or sets the font style displayed in the options pane.
		/// </summary>
		public FontStyle? FontStyle
		{
			get
			{
				return _fontStyle;
			}
			set
			{
				if (value != _fontStyle)
				{
					_fontStyle = value;
					if (_fontStyle.HasValue)
					{
						foreach (var diagramItem in _diagramItems)
						{
							diagramItem.FontStyle = _fontStyle.Value;
						}
					}
					NotifyPropertyChanged("FontStyle");
				}
			}
		}

		private Brush _fontBrush;
		/// <summary>
		/// Gets or sets the font brush displayed in the options pane.
		/// </summary>
		public Brush FontBrush
		{
			get
			{
				return _fontBrush;
			}
			set
			{
				if (value != _fontBrush)
				{
					_fontBrush = value;
					foreach (var diagramItem in _diagramItems)
					{
						diagramItem.Foreground = _fontBrush;
					}
					NotifyPropertyChanged("FontBrush");
				}
			}
		}

		private bool? _maintainAspectRatio;
		/// <summary>
		/// Gets or sets a value indicating whether the maintain aspect ratio value is true or false displayed in the options pane.
		/// </summary>
		public bool? MaintainAspectRatio
		{
			get
			{
				return _maintainAspectRatio;
			}
			set
			{
				if (value != _maintainAspectRatio)
				{
					_maintainAspectRatio = value;
					if (_maintainAspectRatio.HasValue)
					{
						foreach (var node in _nodes)
						{
							node.MaintainAspectRatio = _maintainAspectRatio.Value;
						}
					}
					NotifyPropertyChanged("MaintainAspectRatio");
				}
			}
		}

		private bool _isColorPickerDropDownOpened;
		/// <summary>
		/// Gets or sets a value indicating whether the color picker drop down is opened.
		/// </summary>
		public bool IsColorPickerDropDownOpened
		{
			get
			{
				return _isColorPickerDropDownOpened;
			}
			set
			{
				if (value != _isColorPickerDropDownOpened)
				{
					_isColorPickerDropDownOpened = value;
					if (_isColorPickerDropDownOpened)
					{
						// start undo
						_transaction = _diagramItems[0].Diagram.StartUndoTransaction("Color Picker", "Pick Color");
					}
					else if (_transaction != null)
					{
						_transaction.Commit();
						_transaction = null;
					}
					NotifyPropertyChanged("IsColorPickerDropDownOpened");
				}
			}
		}

		private UndoTransaction _transaction;

		private bool allowResizeResolved;
		/// <summary>
		/// Gets a value indicating whether the allow resize property value is resolved.
		/// </summary>
		public bool AllowResizeResolved
		{
			get
			{
				return allowResizeResolved;
			}
		}

		private bool allowEditResolved;
		/// <summary>
		/// Gets a value indicating whether the allow edit property value is resolved.
		/// </summary>
		public bool AllowEditResolved
		{
			get
			{
				return allowEditResolved;
			}
		}

		private bool _isContentReadOnly;
		/// <summary>
		/// Gets a value indicating whether the Text property is readonly.
		/// </summary>
		public bool IsContentReadOnly 
		{
			get 
			{
				return _isContentReadOnly;
			}
			set 
			{
				if (value != _isContentReadOnly)
				{
					_isContentReadOnly = value;
					NotifyPropertyChanged("IsContentReadOnly"); 
				}
			}
		}

		#endregion

		#region Methods

		private void ResolveInitialValues()
		{
			_nodes = Items.OfType<DiagramNode>().ToList();
			_connections = Items.OfType<DiagramConnection>().ToList();
			_diagramItems = Items.ToList();

			if (_nodes.Count > 0 && _connections.Count > 0)
			{
				Mode = DiagramOptionsPaneMode.All;
			}
			else if (_nodes.Count > 0)
			{
				Mode = DiagramOptionsPaneMode.Nodes;
			}
			else if (_connections.Count > 0)
			{
				Mode = DiagramOptionsPaneMode.Connections;
			}

			if (_diagramItems.Count > 0)
			{
				_strokeThickness = _diagramItems[0].StrokeThickness;
				_opacity = _diagramItems[0].Opacity;
				_fontFamily = _diagramItems[0].FontFamily;
				_fontSize = _diagramItems[0].FontSize;
				_fontWeight = _diagramItems[0].FontWeight;
				_fontStyle = _diagramItems[0].FontStyle;
				_fontBrush = _diagramItems[0].Foreground;
				_isBold = false;
				_isItalic = false;
                allowResizeResolved = _diagramItems[0].AllowResizeResolved;
				allowEditResolved = _diagramItems[0].AllowEditResolved;
				var resolveStrokeDashArray = true;
				var strokeDashArray = _diagramItems[0].StrokeDashArray;
				var resolveFill = true;
				var fill = _diagramItems[0].Fill;
				var resolveStroke = true;
				var stroke = _diagramItems[0].Stroke;
				var resolveText = true;
				var content = _diagramItems[0].Content;
				if (content is string || content is ValueType || content == null)
				{
					_isContentReadOnly = false;
				}
				else
				{
					_isContentReadOnly = true;
				}
				_width = null;
				_height = null;
				_x = null;
				_y = null;
				_maintainAspectRatio = null;
				if (Mode == DiagramOptionsPaneMode.Nodes)
				{
					_width = _nodes[0].ActualWidth;
					_height = _nodes[0].ActualHeight;
					_x = _nodes[0].Position.X;
					_y = _nodes[0].Position.Y;
					_maintainAspectRatio = _nodes[0].MaintainAspectRatio;
				}
				_startX = null;
				_startY = null;
				_endX = null;
				_endY = null;
				_startCapType = null;
				_endCapType = null;
				_startCapSize = null;
				_endCapSize = null;
				_connectionType = null;

				if (Mode == DiagramOptionsPaneMode.Connections)
				{
					_startX = _connections[0].StartPosition.X;
					_startY = _connections[0].StartPosition.Y;
					_endX = _connections[0].EndPosition.X;
					_endY = _connections[0].EndPosition.Y;
					_startCapType = _connections[0].StartCapType;
					_endCapType = _connections[0].EndCapType;
					_startCapSize = _connections[0].StartCapSize.Height;
					_endCapSize = _connections[0].EndCapSize.Height;
					_connectionType = _connections[0].ConnectionType;
				}

				//start with 1 since we already initialized using 0
				for (var i = 1; i < _diagramItems.Count; i++)
				{
					var current = _diagramItems[i];
					if (_strokeThickness != current.StrokeThickness)
					{
						_strokeThickness = null;
					}
					if (_opacity != current.Opacity)
					{
						_opacity = null;
					}
					if (_fontFamily != current.FontFamily)
					{
						_fontFamily = null;
					}
					if (_fontSize != current.FontSize)
					{
						_fontSize = null;
					}
					if (_fontWeight != current.FontWeight)
					{
						_fontWeight = null;
					}
					if (_fontStyle != current.FontStyle)
					{
						_fontStyle = null;
					}
					if (_fontBrush != current.Foreground)
					{
						_fontBrush = null;
					}
					if (resolveStrokeDashArray && strokeDashArray != current.StrokeDashArray)
					{
						resolveStrokeDashArray = false;
					}
					if (resolveFill && fill != current.Fill)
					{
						resolveFill = false;
					}
					if (resolveStroke && stroke != current.Stroke)
					{
						resolveStroke = false;
					}
					if (resolveText && content != current.Content)
					{
						resolveText = false;
					}
					if (!allowResizeResolved)
					{
						allowResizeResolved = current.AllowResizeResolved;
					}
					if (!allowEditResolved)
					{
						allowEditResolved = current.AllowEditResolved;
					}
					if (Mode == DiagramOptionsPaneMode.Nodes)
					{
						var node = _nodes[i];
						if (_width != node.ActualWidth)
						{
							_width = null;
						}
						if (_height != node.ActualHeight)
						{
							_height = null;
						}
						if (_x != node.Position.X)
						{
							_x = null;
						}
						if (_y != node.Position.Y)
						{
							_y = null;
						}
						if (_maintainAspectRatio != node.MaintainAspectRatio)
						{
							_maintainAspectRatio = null;
						}
					}

					if (Mode == DiagramOptionsPaneMode.Connections)
					{
						var connection = _connections[i];
						if (_startX != connection.StartPosition.X)
						{
							_startX = null;
						}
						if (_startY != connection.StartPosition.Y)
						{
							_startY = null;
						}
						if (_endX != connection.EndPosition.X)
						{
							_endX = null;
						}
						if (_endY != connection.EndPosition.Y)
						{
							_endY = null;
						}
						if (_startCapType != connection.StartCapType)
						{
							_startCapType = null;
						}
						if (_endCapType != connection.EndCapType)
						{
							_endCapType = null;
						}
						if (_startCapSize != connection.StartCapSize.Height)
						{
							_startCapSize = null;
						}
						if (_endCapSize != connection.EndCapSize.Height)
						{
							_endCapSize = null;
						}
						if (_connectionType != connection.ConnectionType)
						{
							_connectionType = null;
						}
					}

					if (!_strokeThickness.HasValue && !_opacity.HasValue && _fontFamily == null && !_fontSize.HasValue && !_fontWeight.HasValue
						&& !_fontStyle.HasValue && _fontBrush == null && !resolveStrokeDashArray && !resolveFill && !resolveStroke
						&& !resolveText && !_width.HasValue && !_maintainAspectRatio.HasValue && !_height.HasValue && !_x.HasValue && !_y.HasValue &&
						!_startX.HasValue && !_startY.HasValue && !_endX.HasValue && !_endY.HasValue && !_startCapType.HasValue &&
						!_endCapType.HasValue && !_startCapSize.HasValue && !_endCapSize.HasValue && !_connectionType.HasValue && allowResizeResolved && allowEditResolved)
					{
						break;
					}
				}
				if (resolveStrokeDashArray)
				{
					_strokeDashArray = _diagramItems[0].StrokeDashArray;
				}
				if (resolveFill)
				{
					_fill = _diagramItems[0].Fill;
				}
				if (resolveStroke)
				{
					_stroke = _diagramItems[0].Stroke;
				}
				if (resolveText)
				{
					_text = _diagramItems[0].Content;
				}
				if (_fontWeight == FontWeights.Bold)
				{
					_isBold = true;
				}
				if (_fontStyle == FontStyles.Italic)
				{
					_isItalic = true;
				}
			}
		}

		private static Size ResolveCapSize (Size currentSize, DiagramConnectionCapType newCapType, DiagramConnectionCapType oldCapType)
		{
			if (DiagramCapSizeHelper.IsSingleCapType(oldCapType) && currentSize.Width == currentSize.Height)
			{
				if (DiagramCapSizeHelper.IsSingleCapType(newCapType))
				{
					return new Size (currentSize.Width, currentSize.Height);
				}
				else
				{
					return new Size (2 * currentSize.Width, currentSize.Height);
				}
			}
			else if (currentSize.Width == 2 * currentSize.Height)
			{
				if (DiagramCapSizeHelper.IsSingleCapType(newCapType))
				{
					return new Size (currentSize.Width / 2, currentSize.Height);
				}
				else
				{
					return new Size (currentSize.Width, currentSize.Height);
				}
			}
			return currentSize;
		}

		#endregion

		#region INotifyPropertyChanged implementation
		/// <summary>
		/// Event that gets raised when a property has changed on this class.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		private void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		#region IDataErrorInfo Members

		public string Error
		{
			get 
			{
				if (FontSize > MaxFontSize || FontSize < MinFontSize)
				{
					return XamDiagram.GetString("ContextMenuFontSizeValidationMessage");
                }
                else
                {
                    return null;
                }
			}
		}

		public string this[string columnName]
		{
			get 
			{
				if (columnName == "FontSize")
				{
					if (FontSize > MaxFontSize || FontSize < MinFontSize)
					{
						return XamDiagram.GetString("ContextMenuFontSizeValidationMessage");
					}
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
			}
		}

		#endregion
	}
}
