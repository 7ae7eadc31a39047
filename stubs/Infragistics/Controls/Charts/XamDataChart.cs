/*
 * Stand-in for the Infragistics chart controls (Infragistics.Controls.Charts) the program names:
 * XamDataChart with its Axes, the CategoryDateTimeXAxis and NumericYAxis axes, the XamDock container and
 * the Legend. They are plain WPF elements: the stand-in draws no chart.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    public class XamDataChart : Control
    {
        public ObservableCollection<Axis> Axes { get; } = new ObservableCollection<Axis>();
    }

    public abstract class Axis : Control { }

    public class CategoryDateTimeXAxis : Axis { }

    public class NumericYAxis : Axis { }

    public class XamDock : Grid { }

    public class Legend : ContentControl { }
}
