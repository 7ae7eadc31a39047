/*
 * Builds the WPF geometry for a diagram connection's end cap from a cap type, a tip point, an
 * incoming angle in radians and a size. GetCapGeometry picks one shape builder per cap type. Most
 * builders lay the shape out pointing along +X with its tip at the given point, extending
 * backwards into negative X, then turn every vertex about that point with RotatePoint. Because the
 * point is passed by ref, several builders also move it to a spot on the cap's back edge, and the
 * caller sees that changed point after the call.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Infragistics;

namespace Infragistics.Controls.Charts
{
	internal static class CapGeometryHelper
	{
		#region Public methods
		/// <summary>
		/// Returns null for None and for any value not listed, so callers must handle a missing
		/// geometry. Whether the ref point moves depends on the chosen builder: open arrows, open
		/// double arrows, dimension lines, open dashes and forks leave it as it was.
		/// </summary>
		public static Geometry GetCapGeometry(DiagramConnectionCapType type, ref Point point, double angle, Size size)
		{
			switch (type)
			{
				case DiagramConnectionCapType.OpenArrow:
					return GetTriangleGeometry(ref point, angle, size, false, false);

				case DiagramConnectionCapType.ClosedArrow:
					return GetTriangleGeometry(ref point, angle, size, true, false);

				case DiagramConnectionCapType.FilledArrow:
					return GetTriangleGeometry(ref point, angle, size, true, true);

				case DiagramConnectionCapType.IndentedClosedArrow:
					return GetIndentedArrowGeometry(ref point, angle, size, false);

				case DiagramConnectionCapType.IndentedFilledArrow:
					return GetIndentedArrowGeometry(ref point, angle, size, true);

				case DiagramConnectionCapType.OpenDoubleArrow:
					return GetDoubleArrowGeometry(ref point, angle, size, false, false);

				case DiagramConnectionCapType.ClosedDoubleArrow:
					return GetDoubleArrowGeometry(ref point, angle, size, true, false);

				case DiagramConnectionCapType.FilledDoubleArrow:
					return GetDoubleArrowGeometry(ref point, angle, size, true, true);

				case DiagramConnectionCapType.DimensionLine:
					return GetDimensionLineGeometry(ref point, angle, size);

				case DiagramConnectionCapType.Dot:
					return GetDotGeometry(ref point, angle, size, false);

				case DiagramConnectionCapType.FilledDot:
					return GetDotGeometry(ref point, angle, size, true);

				case DiagramConnectionCapType.Diamond:
					return GetDiamondGeometry(ref point, angle, size, false);

				case DiagramConnectionCapType.FilledDiamond:
					return GetDiamondGeometry(ref point, angle, size, true);

				case DiagramConnectionCapType.Square:
					return GetSquareGeometry(ref point, angle, size, false);

				case DiagramConnectionCapType.FilledSquare:
					return GetSquareGeometry(ref point, angle, size, true);

				case DiagramConnectionCapType.ClosedNoDash:
					return GetNoDashGeometry(ref point, angle, size, false);

				case DiagramConnectionCapType.FilledNoDash:
					return GetNoDashGeometry(ref point, angle, size, true);

				case DiagramConnectionCapType.OpenOneDash:
					return GetOpenDashGeometry(ref point, angle, size, 1);

				case DiagramConnectionCapType.OpenTwoDash:
					return GetOpenDashGeometry(ref point, angle, size, 2);

				case DiagramConnectionCapType.OpenThreeDash:
					return GetOpenDashGeometry(ref point, angle, size, 3);

				case DiagramConnectionCapType.ClosedOneDash:
					return GetDashGeometry(ref point, angle, size, 1, false);

				case DiagramConnectionCapType.ClosedTwoDash:
					return GetDashGeometry(ref point, angle, size, 2, false);

				case DiagramConnectionCapType.ClosedThreeDash:
					return GetDashGeometry(ref point, angle, size, 3, false);

				case DiagramConnectionCapType.FilledOneDash:
					return GetDashGeometry(ref point, angle, size, 1, true);

				case DiagramConnectionCapType.FilledTwoDash:
					return GetDashGeometry(ref point, angle, size, 2, true);

				case DiagramConnectionCapType.FilledThreeDash:
					return GetDashGeometry(ref point, angle, size, 3, true);

				case DiagramConnectionCapType.Fork:
					return GetForkGeometry(ref point, angle, size);

				case DiagramConnectionCapType.None:
				default:
					return null;
			}
		}
		#endregion Public methods

		#region Private methods
		/// <summary>
		/// Draws an open "&lt;" whose vertex sits a full width behind the point and whose arms end
		/// at the point, half the height above and below. The figure is neither filled nor closed,
		/// and the point is not moved.
		/// </summary>
		private static Geometry GetForkGeometry(ref Point point, double incommingAngle, Size size)
		{
			var p1 = new Point(point.X, point.Y - (size.Height / 2));
			var p2 = new Point(point.X - size.Width, point.Y);
			var p3 = new Point(point.X, point.Y + (size.Height / 2));

			p1 = RotatePoint(p1, point, incommingAngle);
			p2 = RotatePoint(p2, point, incommingAngle);
			p3 = RotatePoint(p3, point, incommingAngle);

			var pathGeometry = new StreamGeometry();

			// The figure is only written into the StreamGeometry when the context is disposed, so
			// everything must be drawn inside this using block.
			using (var ctx = pathGeometry.Open())
			{
				ctx.BeginFigure(p1, false, false);
				ctx.LineTo(p2, true, true);
				ctx.LineTo(p3, true, true);
			}

			return pathGeometry;
		}

		/// <summary>
		/// Draws a small ellipse with radii width/2 and height, spanning from point.X - width to
		/// point.X, followed by dashCount crossbars behind it. For size.Width 12, width is 6 and
		/// dashOffset is 2, so the ellipse covers x-6..x and the dashes fall at x-8, x-10 and x-12.
		/// </summary>
		private static Geometry GetDashGeometry(ref Point point, double incommingAngle, Size size, int dashCount, bool isFilled)
		{
			var width = size.Width / 2.0;
			var height = size.Height / 2.0;
			var dashOffset = width / 3.0;
			var dashX = point.X - width;
			var start = new Point(point.X - (width / 2.0), point.Y - height);
			var end = new Point(point.X - (width / 2.0), point.Y + height);

			start = RotatePoint(start, point, incommingAngle);
			end = RotatePoint(end, point, incommingAngle);

			// This value goes into ArcTo's rotation angle, which WPF takes in degrees, so the
			// ellipse axis turns with the rotated endpoints.
			var degrees = MathUtil.Degrees(incommingAngle);

			var pathGeometry = new StreamGeometry();
			using (var ctx = pathGeometry.Open())
			{
				// Two counterclockwise half-arcs between the rotated top and bottom points close
				// into a full ellipse.
				ctx.BeginFigure(start, isFilled, true);
				ctx.ArcTo(end, new Size(width / 2.0, height), degrees, false, SweepDirection.Counterclockwise, true, true);
				ctx.ArcTo(start, new Size(width / 2.0, height), degrees, false, SweepDirection.Counterclockwise, true, true);

				for (int i = 0; i < dashCount; i++)
				{
					var x = dashX - ((i + 1) * dashOffset);
					var dashStart = new Point(x, point.Y - height);
					var dashEnd = new Point(x, point.Y + height);

					dashStart = RotatePoint(dashStart, point, incommingAngle);
					dashEnd = RotatePoint(dashEnd, point, incommingAngle);

					// Each dash is its own open, unfilled figure, so it is stroked but never
					// filled, even when isFilled is true.
					ctx.BeginFigure(dashStart, false, false);
					ctx.LineTo(dashEnd, true, true);
				}
			}

			// The point moves to the back of the ellipse, not past the dashes.
			point = RotatePoint(new Point(point.X - width, point.Y), point, incommingAngle);
			return pathGeometry;
		}

		/// <summary>
		/// Builds a full ellipse with radii (width, height) centred one half-width behind the
		/// point, so it spans from point.X - size.Width to point.X. The point moves to its far back
		/// edge.
		/// </summary>
		private static Geometry GetNoDashGeometry(ref Point point, double incommingAngle, Size size, bool isFilled)
		{
			var width = size.Width / 2.0;
			var height = size.Height / 2.0;
			var start = new Point(point.X - width, point.Y - height);
			var end = new Point(point.X - width, point.Y + height);

			start = RotatePoint(start, point, incommingAngle);
			end = RotatePoint(end, point, incommingAngle);

			var degrees = MathUtil.Degrees(incommingAngle);

			point = RotatePoint(new Point(point.X - size.Width, point.Y), point, incommingAngle);

			var pathGeometry = new StreamGeometry();
			using (var ctx = pathGeometry.Open())
			{
				ctx.BeginFigure(start, isFilled, true);
				ctx.ArcTo(end, new Size(width, height), degrees, false, SweepDirection.Counterclockwise, true, true);
				ctx.ArcTo(start, new Size(width, height), degrees, false, SweepDirection.Counterclockwise, true, true);
			}

			return pathGeometry;
		}

		/// <summary>
		/// Draws dashCount bare crossbars of full height, the first at half the width behind the
		/// point and each next one a quarter width further back. For size.Width 12 they fall at
		/// x-6, x-9 and x-12. The point is left unchanged.
		/// </summary>
		private static Geometry GetOpenDashGeometry(ref Point point, double incommingAngle, Size size, int dashCount)
		{
			var width = size.Width / 2.0;
			var dashOffset = width / 2.0;
			var dashX = point.X - width;

			var pathGeometry = new StreamGeometry();
			using (var ctx = pathGeometry.Open())
			{
				for (int i = 0; i < dashCount; i++)
				{
					var x = dashX - (i * dashOffset);
					var start = new Point(x, point.Y - (size.Height / 2.0));
					var end = new Point(x, point.Y + (size.Height / 2.0));

					start = RotatePoint(start, point, incommingAngle);
					end = RotatePoint(end, point, incommingAngle);

					ctx.BeginFigure(start, false, false);
					ctx.LineTo(end, true, true);
				}
			}

			return pathGeometry;
		}

		/// <summary>
		/// The square is centred on the point itself. GetCapGeometry relies on the default
		/// isRotating = false, so the square stays axis-aligned and only the point moves.
		/// </summary>
		private static Geometry GetSquareGeometry(ref Point point, double incommingAngle, Size size, bool isFilled, bool isRotating=false)
		{
			var p1 = new Point(point.X - size.Width / 2.0, point.Y - size.Height / 2.0);
			var p2 = new Point(point.X + size.Width / 2.0, point.Y - size.Height / 2.0);
			var p3 = new Point(point.X + size.Width / 2.0, point.Y + size.Height / 2.0);
			var p4 = new Point(point.X - size.Width / 2.0, point.Y + size.Height / 2.0);

			if (isRotating)
			{
				p1 = RotatePoint(p1, point, incommingAngle);
				p2 = RotatePoint(p2, point, incommingAngle);
				p3 = RotatePoint(p3, point, incommingAngle);
				p4 = RotatePoint(p4, point, incommingAngle);
				// When rotating, the point moves half a width back along the incoming direction.
				point = RotatePoint(new Point(point.X - size.Width / 2.0, point.Y), point, incommingAngle);
			}
			else
			{
				// The unrotated square is cut at whichever edge faces the angle's sector. An angle
				// of 1.5 moves the point up half the height. Angles on a threshold, negative, or
				// above the last threshold fall to the final branch and move it left by half the
				// width.
				if (incommingAngle > 0.7853981633974483 && incommingAngle < 2.356194490192345)
				{
					point = new Point(point.X, point.Y - size.Height / 2.0);
				}
				else if (incommingAngle > 2.356194490192345 && incommingAngle < 3.9269908169872414)
				{
					point = new Point(point.X + size.Width / 2.0, point.Y);
				}
				else if (incommingAngle > 3.9269908169872414 && incommingAngle < 5.497787143782138)
				{
					point = new Point(point.X, point.Y + size.Height / 2.0);
				}
				else
				{
					point = new Point(point.X - size.Width / 2.0, point.Y);
				}
			}

			var pathGeometry = new StreamGeometry();
			using (var ctx = pathGeometry.Open())
			{
				ctx.BeginFigure(p1, isFilled, true);
				ctx.LineTo(p2, true, true);
				ctx.LineTo(p3, true, true);
				ctx.LineTo(p4, true, true);
			}

			return pathGeometry;
		}

		/// <summary>
		/// The diamond's front vertex is the point and its back vertex is one full width behind.
		/// The point becomes that rotated back vertex.
		/// </summary>
		private static Geometry GetDiamondGeometry(ref Point point, double incommingAngle, Size size, bool isFilled)
		{
			var p1 = new Point(point.X - size.Width, point.Y);
			var p2 = new Point(point.X - size.Width / 2.0, point.Y - size.Height / 2.0);
			var p3 = new Point(point.X, point.Y);
			var p4 = new Point(point.X - size.Width / 2.0, point.Y + size.Height / 2.0);

			p1 = RotatePoint(p1, point, incommingAngle);
			p2 = RotatePoint(p2, point, incommingAngle);
			p3 = RotatePoint(p3, point, incommingAngle);
			p4 = RotatePoint(p4, point, incommingAngle);

			point = p1;

			var pathGeometry = new StreamGeometry();
			using (var ctx = pathGeometry.Open())
			{
				ctx.BeginFigure(p1, isFilled, true);
				ctx.LineTo(p2, true, true);
				ctx.LineTo(p3, true, true);
				ctx.LineTo(p4, true, true);
			}

			return pathGeometry;
		}

		/// <summary>
		/// Draws an ellipse centred on the point with radii of half the size. The point moves half
		/// a width back along the incoming direction, onto the ellipse's rim.
		/// </summary>
		private static Geometry GetDotGeometry(ref Point point, double incommingAngle, Size size, bool isFilled)
		{
			var width = size.Width / 2.0;
			var height = size.Height / 2.0;
			var start = new Point(point.X, point.Y - height);
			var end = new Point(point.X, point.Y + height);

			start = RotatePoint(start, point, incommingAngle);
			end = RotatePoint(end, point, incommingAngle);

			var degrees = MathUtil.Degrees(incommingAngle);

			point = RotatePoint(new Point(point.X - width, point.Y), point, incommingAngle);

			var pathGeometry = new StreamGeometry();
			using (var ctx = pathGeometry.Open())
			{
				ctx.BeginFigure(start, isFilled, true);
				ctx.ArcTo(end, new Size(width, height), degrees, false, SweepDirection.Counterclockwise, true, true);
				ctx.ArcTo(start, new Size(width, height), degrees, false, SweepDirection.Counterclockwise, true, true);
			}
			return pathGeometry;
		}

		/// <summary>
		/// Draws two chevrons, the first with its tip on the point and the second shifted half a
		/// width back.
		/// </summary>
		private static Geometry GetDoubleArrowGeometry(ref Point point, double incommingAngle, Size size, bool isClosed, bool isFilled)
		{
			var p1 = new Point(point.X - size.Width / 2.0, point.Y - size.Height / 2.0);
			var p2 = new Point(point.X, point.Y);
			var p3 = new Point(point.X - size.Width / 2.0, point.Y + size.Height / 2.0);

			var start = RotatePoint(p1, point, incommingAngle);
			var middle = RotatePoint(p2, point, incommingAngle);
			var end = RotatePoint(p3, point, incommingAngle);

			var pathGeometry = new StreamGeometry();
			using (var ctx = pathGeometry.Open())
			{
				ctx.BeginFigure(start, isFilled, isClosed);
				ctx.LineTo(middle, true, true);
				ctx.LineTo(end, true, true);

				// The offsets go onto the unrotated points, which are then rotated again about the
				// original point, so the shift follows the incoming direction.
				p1.Offset(size.Width / 2.0 * -1, 0);
				p2.Offset(size.Width / 2.0 * -1, 0);
				p3.Offset(size.Width / 2.0 * -1, 0);

				start = RotatePoint(p1, point, incommingAngle);
				middle = RotatePoint(p2, point, incommingAngle);
				end = RotatePoint(p3, point, incommingAngle);

				ctx.BeginFigure(start, isFilled, isClosed);
				ctx.LineTo(middle, true, true);
				ctx.LineTo(end, true, true);
			}

			// Only the closed variants move the point, to one full width behind, which is the back
			// of the second chevron.
			if (isClosed)
				point = RotatePoint(new Point(point.X - size.Width, point.Y), point, incommingAngle);
			return pathGeometry;
		}

		/// <summary>
		/// Draws an arrow whose back edge is notched. p4 sits 0.6 of the width behind the tip, so
		/// for size.Width 10 the notch lies 6 units back, and the point moves to that notch.
		/// </summary>
		private static Geometry GetIndentedArrowGeometry(ref Point point, double incommingAngle, Size size, bool isFilled)
		{
			var p1 = new Point(point.X - size.Width, point.Y - size.Height / 2.0);
			var p2 = new Point(point.X, point.Y);
			var p3 = new Point(point.X - size.Width, point.Y + size.Height / 2.0);
			var p4 = new Point(point.X - (size.Width * .6), point.Y);

			p1 = RotatePoint(p1, point, incommingAngle);
			p2 = RotatePoint(p2, point, incommingAngle);
			p3 = RotatePoint(p3, point, incommingAngle);
			p4 = RotatePoint(p4, point, incommingAngle);

			point = p4;

			var pathGeometry = new StreamGeometry();
			using (var ctx = pathGeometry.Open())
			{
				ctx.BeginFigure(p1, isFilled, true);
				ctx.LineTo(p2, true, true);
				ctx.LineTo(p3, true, true);
				ctx.LineTo(p4, true, true);
			}

			return pathGeometry;
		}

		/// <summary>
		/// Draws a single slanted stroke through the point, from upper-right to lower-left before
		/// rotation. The point is left unchanged.
		/// </summary>
		public static Geometry GetDimensionLineGeometry(ref Point point, double incommingAngle, Size size)
		{
			var p1 = new Point(point.X + size.Width / 2.0, point.Y - size.Height / 2.0);
			var p2 = new Point(point.X - size.Width / 2.0, point.Y + size.Height / 2.0);

			var start = RotatePoint(p1, point, incommingAngle);
			var end = RotatePoint(p2, point, incommingAngle);

			var lineGeometry = new LineGeometry(start, end);
			// Freezing makes the LineGeometry read-only.
			lineGeometry.Freeze();
			return lineGeometry;
		}

		/// <summary>
		/// Draws a triangle with its tip on the point and its base a full width behind. Open arrows
		/// pass isClosed false, which leaves the back side undrawn and the point unmoved.
		/// </summary>
		public static Geometry GetTriangleGeometry(ref Point point, double incommingAngle, Size size, bool isClosed, bool isFilled)
		{
			var p1 = new Point(point.X - size.Width, point.Y - size.Height / 2.0);
			var p2 = new Point(point.X, point.Y);
			var p3 = new Point(point.X - size.Width, point.Y + size.Height / 2.0);

			p1 = RotatePoint(p1, point, incommingAngle);
			p2 = RotatePoint(p2, point, incommingAngle);
			p3 = RotatePoint(p3, point, incommingAngle);

			if (isClosed)
				point = RotatePoint(new Point(point.X - size.Width, point.Y), point, incommingAngle);

			var pathGeometry = new StreamGeometry();
			using (var ctx = pathGeometry.Open())
			{
				ctx.BeginFigure(p1, isFilled, isClosed);
				ctx.LineTo(p2, true, true);
				ctx.LineTo(p3, true, true);
			}

			return pathGeometry;
		}
		#endregion Private methods

		/// <summary>
		/// Applies the standard 2D rotation about rotationCenter. For example, turning (1, 0) about
		/// (0, 0) by π/2 gives about (0, 1), and an angle of 0 returns the point unchanged.
		/// </summary>
		public static Point RotatePoint(Point pointToRotate, Point rotationCenter, double angleInRadians)
		{
			var cosTheta = Math.Cos(angleInRadians);
			var sinTheta = Math.Sin(angleInRadians);

			return new Point(
				(cosTheta * (pointToRotate.X - rotationCenter.X) -
				sinTheta * (pointToRotate.Y - rotationCenter.Y) + rotationCenter.X),
				(sinTheta * (pointToRotate.X - rotationCenter.X) +
				cosTheta * (pointToRotate.Y - rotationCenter.Y) + rotationCenter.Y));
		}
	}
}
