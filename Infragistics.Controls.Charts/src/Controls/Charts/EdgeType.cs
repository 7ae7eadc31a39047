/*
 * Flag enum of edges whose distinct bit values combine, for example Top | Left gives 5.
 */
using System;

namespace Infragistics.Controls.Charts
{
    [Flags]
    internal enum EdgeType
    {
        Top = 1,
        Left = 4,
        Bottom = 2,
        Right = 8
    }
}
