using System.Windows;

namespace Infragistics.Controls.Charts.DraggingControllers
{
	/// <summary>
	/// Contains data about <see cref="DiagramConnection"/> connection side changing
	/// </summary>
	internal class DiagramConnectionSideChangingInfo
	{
		/// <summary>
		/// Gets or set value indicating whether the connecting point changed.
		/// </summary>
		public bool IsChanged { get; set; }

		/// <summary>
		/// Gets or sets the old connecting point.
		/// </summary>
		public Point OldPoint { get; set; }

		/// <summary>
		/// Gets or sets the old connected node.
		/// </summary>
		public DiagramNode OldNode { get; set; }

		/// <summary>
		/// Gets or sets the old connection point name.
		/// </summary>
		public string OldConnectionPointName { get; set; }
	}
}
