using System.Windows;

namespace Infragistics.Controls.Charts.DraggingControllers
{
	/// <summary>
	/// Contains information about resizing of <see cref="DiagramNode"/>.
	/// </summary>
	internal class DiagramNodeResizingInfo
	{
		/// <summary>
		/// Gets or sets value indicating whether the node was resized.
		/// </summary>
		public bool IsResized { get; set; }

		/// <summary>
		/// Gets or sets the old position of the node.
		/// </summary>
		public Point OldPosition { get; set; }

		/// <summary>
		/// Gets or sets the old size of the node.
		/// </summary>
		public Size OldSize { get; set; }
	}
}
