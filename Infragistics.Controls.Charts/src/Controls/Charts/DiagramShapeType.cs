/*
 * Lists the diagram shape kinds, from None through polygons and crosses. Values are implicit, so
 * None is 0 and ThinCross is 16.
 */
namespace Infragistics.Controls.Charts
{
    public enum DiagramShapeType
    {
        None,
        Rectangle,
        RoundedRectangle,
        Square,
        Ellipse,
        Circle,
        Triangle,
        RightTriangle,
        RightTriangleMirrored,
        Rhombus,
        Octagon,
        Chevron,
        Hexagon,
        Pentagon,
        Heptagon,
        Cross,
        ThinCross
    }
}
