/*
 * Captures, for one crossing between connection lines, which PolyLineSegment of the connection's
 * path holds the crossing and where. It also stores the crossing point in bounds coordinates, the
 * sine and cosine of the crossed line's direction, and the diagram's line-jump setting. All values
 * are fixed in the constructor and read-only afterwards.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Charts
{
	internal struct IntersectionData
	{
		#region Constructors
		/// <summary>
		/// The call to this() initialises the struct's auto-properties before their setters run.
		/// The constructor reads connection.Diagram and the path's figures, so the connection and
		/// its path must already be set up.
		/// </summary>
		internal IntersectionData(DiagramConnection connection, Point interSectionPoint, Point firstPoint, Point secondPoint)
			: this()
		{
			Connection = connection;
            this.LineJumpType = connection.Diagram.ConnectionLineJumps;

            var firstPointWithinBounds = connection.WorldToBounds(firstPoint);
			var pathSegments = Connection.PathGeometry.Figures.SelectMany(f => f.Segments).ToList();
			// Right-angle connections, and multi-segment paths whose first point is not the start,
			// are searched for the segment that holds firstPoint. Otherwise the first segment is
			// used with index 0.
			if (connection.ConnectionType == DiagramConnectionType.RightAngle || (pathSegments.Count > 1 && firstPoint != connection.StartPosition))
			{
				var comparer = new PointComparerWithErrorMargin();
				// First throws when no PolyLineSegment holds the point. Matching uses the
				// comparer, not exact equality, because bounds conversion can shift coordinates
				// slightly.
				this.PolyLine = pathSegments.OfType<PolyLineSegment>().First(p => p.Points.Contains(firstPointWithinBounds, comparer));
				this.IndexOfPolyLine = pathSegments.IndexOf(this.PolyLine);
				var point = this.PolyLine.Points.FirstOrDefault(p => comparer.Equals(p, firstPointWithinBounds));
				// Stores the position just after the matched point. For a match at index 2 this is
				// 3.
				this.IndexOfPoint = this.PolyLine.Points.IndexOf(point) + 1;
			}
			else
			{
				// The as cast yields null when the first segment is not a PolyLineSegment.
				this.PolyLine = pathSegments[0] as PolyLineSegment;
				this.IndexOfPolyLine = 0;
				this.IndexOfPoint = 0;
			}

			this.InterSectionPointWithinBounds = connection.WorldToBounds(interSectionPoint);
			double angleSin, angleCos;
			// The angle comes from the world-space firstPoint and secondPoint, not from their
			// bounds versions.
			IntersectionHelper.GetSineAndCosineForLine(firstPoint, secondPoint, out angleSin, out angleCos);
			this.AngleSin = angleSin;
			this.AngleCos = angleCos;
		}
		#endregion Constructors

		#region Properties

		#region Public Properties

		#region Connection

		internal DiagramConnection Connection
		{
			get;
			private set;
		}
		#endregion //Connection

		#region InterSectionPointWithinBounds

		internal Point InterSectionPointWithinBounds
		{
			get;
			private set;
		}

		#endregion //InterSectionPointWithinBounds

		#region PolyLine

		internal PolyLineSegment PolyLine
		{
			get;
			private set;
		}
		#endregion //PolyLine

		#region IndexOfPolyLine

		internal int IndexOfPolyLine
		{
			get;
			private set;
		}
		#endregion //IndexOfPolyLine

		#region IndexOfPoint

		internal int IndexOfPoint
		{
			get;
			private set;
		}
		#endregion //IndexOfPoint

		#region AngleSin

		internal double AngleSin
		{
			get;
			private set;
		}

		#endregion //AngleSin

		#region AngleCoc

		internal double AngleCos
		{
			get;
			private set;
		}

		#endregion //AngleCoc

		#region LineJumpType

		internal ConnectionLineJumps LineJumpType
		{
			get;
			private set;
		}

		#endregion //LineJumpType

		#endregion //Public Properties			

		#endregion //Properties

	}
}
