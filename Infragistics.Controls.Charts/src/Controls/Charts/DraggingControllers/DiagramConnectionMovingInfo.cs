using System.Windows;

namespace Infragistics.Controls.Charts.DraggingControllers
{
	/// <summary>
	/// Contains information for moving <see cref="DiagramConnection"/>.
	/// </summary>
	internal class DiagramConnectionMovingInfo
	{
		/// <summary>
		/// Gets or sets old start point of the connection.
		/// </summary>
		public Point OldStartPoint { get; set; }

		/// <summary>
		/// Gets or sets old end point of the connection.
		/// </summary>
		public Point OldEndPoint { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the connection was moved.
		/// </summary>
		public bool IsMoved { get; set; }
	}
}
