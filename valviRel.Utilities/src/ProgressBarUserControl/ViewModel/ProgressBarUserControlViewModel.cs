/*
 * View model for a progress bar's text, range, value and visibility, which raises MVVM Light
 * change notifications so bindings update. ProgressBarShow sets all of these in one call and reads
 * the manufacturer flag from application settings. Both ProgressBarShow and the Value setter pump
 * the current dispatcher through DoEvents, so the UI repaints while the caller keeps the UI thread
 * busy. ProgressBarValueRelativ derives a fraction from Value and Maximum.
 */
using System.Windows.Threading;

namespace valviRel.Utilities.ProgressBarUserControl.ViewModel
{
    public class ProgressBarUserControlViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        #region Constructor
        public ProgressBarUserControlViewModel()
        {
        }
        #endregion

        #region Properties
        private string _Text = "DummyText";
        public string Text
        {
            get
            {
                return _Text;
            }

            set
            {
                _Text = value;
                RaisePropertyChanged(() => Text);
                // Any non-empty text shows the bar, and empty or null text hides it.
                Visibility = !string.IsNullOrEmpty(Text);
                RaisePropertyChanged(() => Visibility);
            }
        }

        private bool _Visibility = false;
        public bool Visibility
        {
            get
            {
                return _Visibility;
            }

            set
            {
                _Visibility = value;
                RaisePropertyChanged(() => Visibility);
            }
        }

        private bool _ManufacturerMode = false;
        public bool ManufacturerMode
        {
            get
            {
                return _ManufacturerMode;
            }

            set
            {
                _ManufacturerMode = value;
                RaisePropertyChanged(() => ManufacturerMode);
            }
        }

        private double _Minimum = 0;
        public double Minimum
        {
            get
            {
                return _Minimum;
            }

            set
            {
                _Minimum = value;
                RaisePropertyChanged(() => Minimum);
            }
        }

        private double _Maximum = 100;
        public double Maximum
        {
            get
            {
                return _Maximum;
            }

            set
            {
                _Maximum = value;
                RaisePropertyChanged(() => Maximum);
            }
        }

        private double _Value = 0;
        public double Value
        {
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
                RaisePropertyChanged(() => Value);
                // Pumping here lets each progress step render even when Value is set repeatedly
                // from a long-running loop on the UI thread.
                DoEvents();
            }
        }

        /// <summary>
        /// Maximum is assigned before Value, so a bound range never sees the new value against the
        /// old maximum. Visibility is assigned after Text, so enable overrides the visibility that
        /// Text derived; for example, enable false with non-empty text ends hidden.
        /// </summary>
        public void ProgressBarShow(bool enable, string text = "", int value = 1, int max = 5)
        {
            Text = text;
            Maximum = max;
            Value = value;
            Visibility = enable;
            ManufacturerMode = Application_Settings.Settings.ManufacturerMode_New;
            DoEvents();
        }


        public static void DoEvents()
        {
            // Queues ExitFrame at Background priority, below input and rendering, then runs a
            // nested message loop with PushFrame. That loop handles pending higher-priority work,
            // such as layout and repaint, and returns once ExitFrame clears Continue.
            DispatcherFrame f = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                  new DispatcherOperationCallback(ExitFrame), f);
            Dispatcher.PushFrame(f);
        }

        public static object ExitFrame(object f)
        {
            ((DispatcherFrame)f).Continue = false;
            return null;
        }

        public double ProgressBarValueRelativ
        {
            get
            {
                // For example, Value 3 and Maximum 5 give 0.6. A zero Maximum yields 0 instead of
                // an infinite or NaN double result.
                return Maximum == 0 ? 0 : Value / Maximum;
            }
        }


        #endregion

    }
}
