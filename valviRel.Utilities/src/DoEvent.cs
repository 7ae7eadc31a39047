using System.Windows;
using System.Windows.Threading;

namespace valviRel.Utilities
{
    public static class DoEvent
    {
        /// <summary>
        /// Helper Mathode die mit dem Dispatcher der Frame Oblekt
        /// alle Events abarbeitet die mit der
        /// oberfläche zu tun haben die mit der oberfläche zu "tun" haben.
        /// (Zeichnen etc)
        /// so lange dies nicht erledigt ist stellt der Frameoblekt durch den
        /// Dispatcher nicht fertig wird im Hintergrund abgearbeitet !!!!
        /// </summary>
        public static void DoEvents()
        {
            DispatcherFrame Frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                new DispatcherOperationCallback(ExitFrame), Frame);
            Dispatcher.PushFrame(Frame);
        }
        
        public static object ExitFrame(object f)
        {
            ((DispatcherFrame)f).Continue = false;
            return null;
        }

    }
}
