/*
 * Internal enum of the sources a connection may originate from, with None as the default value.
 */
using System.Windows;

namespace Infragistics.Controls.Charts
{
    internal enum ConnectionOrigin
    {
        None,
        Children,
        ChildKeys,
        ConnectionsSource
    }
}
