using System.Windows;

namespace Infragistics.Controls.Charts.DraggingControllers
{
	/// <summary>
	/// Contains information about moving <see cref="DiagramNode"/>.
	/// </summary>
	internal class DiagramNodeMovingInfo
	{
		/// <summary>
		/// Gets or sets the old position of the node.
		/// </summary>
		public Point OldPosition { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the position was changed.
		/// </summary>
		public bool IsMoved { get; set; }
	}
}
