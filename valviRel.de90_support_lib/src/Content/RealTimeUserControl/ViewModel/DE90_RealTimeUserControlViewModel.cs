/*
 * Drives a live view of three measuring channels. IntervallTimer_Start starts a DispatcherTimer
 * whose ticks call DoRealTimeIntervallTimer, which reads values through MyDE90_Data and MyUSBItem.
 * UpdateValues refreshes the bound texts and switch states and adds a chart DataPoint,
 * UpdateLimits widens the nine Y-axis ranges, and MySpeicher keeps the per-channel minima and
 * maxima shown in the readouts. A time interval must be selected, as OnLoadedAction does, before
 * IntervallTimer_Start runs without an explicit interval. Changing the interval or the min/max
 * window rebuilds MySpeicher, and each successful tick can append a semicolon-separated line to a
 * log file.
 */
namespace valviRel.de90_support_lib.Content.RealTimeUserControl.ViewModel
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using valviRel.Application_Settings;
    using valviRel.common_lib.Model;
    using valviRel.de90_support_lib.Model;
    using DataPoint = valviRel.de90_support_lib.Model.DataPoint;
    using Model = valviRel.common_lib.Model;
    using valviRel.Localisation.Properties;
    using valviRel.Utilities;
    using Infragistics.Controls.Charts;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Text;
    using System.Windows.Threading;

    /// <summary>
    /// View model behind the real-time control; besides the timer path it exposes toggle commands,
    /// combo sources and many bindable properties whose setters raise PropertyChanged through the
    /// ViewModelBase helpers.
    /// </summary>
    public class DE90_RealTimeUserControlViewModel : ViewModelBase
    {
        #region MEMBERS

        #region CONSTANTS

        /// <summary>
        /// Upper bound on MyData: after each new point UpdateValues removes the oldest entries
        /// until Count is at most this value, so with a 100 ms interval the chart holds roughly the
        /// last 1000 seconds.
        /// </summary>
        public const int MAX_CHART_DATA_POINTS = 10000;
        public const int MAX_CHART_LINES = 8;

        #endregion

        #region COMBOS

        /// <summary>
        /// Sampling choices for the timer; Value is in milliseconds, from 100 ms up to 60 * 60000 =
        /// 3 600 000 ms. SelectedItemTimeIntervall finds an entry by comparing Text, so each Text
        /// must be unique, and OnLoadedAction picks index 3, the one-second entry.
        /// </summary>
        public List<ComboBoxItem> TimerIntervallItems = new List<ComboBoxItem>()
        {
            new ComboBoxItem() { Text = "0,1 " + ResStrings.TEXT_SECOND, Value = 100 },
            new ComboBoxItem() { Text = "0,2 " + ResStrings.TEXT_SECOND, Value = 200 },
            new ComboBoxItem() { Text = "0,5 " + ResStrings.TEXT_SECOND, Value = 500 },
            new ComboBoxItem() { Text = "1 " + ResStrings.TEXT_SECOND, Value = 1000 },
            new ComboBoxItem() { Text = "2 " + ResStrings.TEXT_SECOND, Value = 2000 },
            new ComboBoxItem() { Text = "5 " + ResStrings.TEXT_SECOND, Value = 5000 },
            new ComboBoxItem() { Text = "10 " + ResStrings.TEXT_SECOND, Value = 10000 },
            new ComboBoxItem() { Text = "20 " + ResStrings.TEXT_SECOND, Value = 20000 },
            new ComboBoxItem() { Text = "30 " + ResStrings.TEXT_SECOND, Value = 30000 },
            new ComboBoxItem() { Text = "1 " + ResStrings.TEXT_MINUTE, Value = 60000 },
            new ComboBoxItem() { Text = "2 " + ResStrings.TEXT_MINUTEN, Value = 2 * 60000 },
            new ComboBoxItem() { Text = "5 " + ResStrings.TEXT_MINUTEN, Value = 5 * 60000 },
            new ComboBoxItem() { Text = "10 " + ResStrings.TEXT_MINUTEN, Value = 10 * 60000 },
            new ComboBoxItem() { Text = "20 " + ResStrings.TEXT_MINUTEN, Value = 20 * 60000 },
            new ComboBoxItem() { Text = "30 " + ResStrings.TEXT_MINUTEN, Value = 30 * 60000 },
            new ComboBoxItem() { Text = "60 " + ResStrings.TEXT_MINUTEN, Value = 60 * 60000 }
        };

        /// <summary>
        /// Window lengths for the min/max store; unlike TimerIntervallItems these Values are in
        /// seconds, and InitMesswertSpeicher multiplies them by 1000.
        /// ComboBoxSelectedIndexMinMaxIntervall indexes this list by position, and its default of 0
        /// selects the 10-second entry.
        /// </summary>
        public List<ComboBoxItem> SpeicherTimerIntervallItems = new List<ComboBoxItem>()
        {
            new ComboBoxItem() { Text = "10 " + ResStrings.TEXT_SECOND, Value = 10 },
            new ComboBoxItem() { Text = "20 " + ResStrings.TEXT_SECOND, Value = 20 },
            new ComboBoxItem() { Text = "30 " + ResStrings.TEXT_SECOND, Value = 30 },
            new ComboBoxItem() { Text = "1 " + ResStrings.TEXT_MINUTE, Value = 60 },
            new ComboBoxItem() { Text = "2 " + ResStrings.TEXT_MINUTEN, Value = 2 *   60 },
            new ComboBoxItem() { Text = "5 " + ResStrings.TEXT_MINUTEN, Value = 5 *   60 },
            new ComboBoxItem() { Text = "10 " + ResStrings.TEXT_MINUTEN, Value = 10 *  60 },
            new ComboBoxItem() { Text = "20 " + ResStrings.TEXT_MINUTEN, Value = 20 *  60 },
            new ComboBoxItem() { Text = "30 " + ResStrings.TEXT_MINUTEN, Value = 30 *  60 },
            new ComboBoxItem() { Text = "60 " + ResStrings.TEXT_MINUTEN, Value = 60 *  60 }
        };

        #endregion

        /// <summary>
        /// Null means no acquisition is running: IntervallTimer_Start only acts while it is null,
        /// IntervallTimer_Stop sets it back to null, and InitMesswertSpeicher does nothing without
        /// it.
        /// </summary>
        private DispatcherTimer _IntervallTimer;
        /// <summary>
        /// Replaced as a whole by InitMesswertSpeicher, so each change of interval or window starts
        /// a fresh store; it is only read and filled from the timer path and UpdateMinMaxValues.
        /// </summary>
        private MesswertSpeicher MySpeicher;

        /// <summary>
        /// Tick period in milliseconds; the default of 100 is overwritten when IntervallTimer_Start
        /// assigns TimerMessIntervall.
        /// </summary>
        private long _TimerMessIntervall = 100;

        /// <summary>
        /// Sentinels: minima start at double.MaxValue and maxima at double.MinValue, and the
        /// matching string properties return an empty text while a field still holds its sentinel,
        /// so a channel never updated shows a blank readout instead of an extreme number.
        /// </summary>
        private double _MinValueMWDouble_K1 = double.MaxValue;
        private double _MaxValueMWDouble_K1 = double.MinValue;
        private double _MinValueMWDouble_K2 = double.MaxValue;
        private double _MaxValueMWDouble_K2 = double.MinValue;
        private double _MinValueMWDouble_K3 = double.MaxValue;
        private double _MaxValueMWDouble_K3 = double.MinValue;
        private double _MinValue_ANZ_Double_K1 = double.MaxValue;
        private double _MaxValue_ANZ_Double_K1 = double.MinValue;
        private double _MinValue_ANZ_Double_K2 = double.MaxValue;
        private double _MaxValue_ANZ_Double_K2 = double.MinValue;
        private double _MinValue_ANZ_Double_K3 = double.MaxValue;
        private double _MaxValue_ANZ_Double_K3 = double.MinValue;
        private double _MinValueAA1Double = double.MaxValue;
        private double _MaxValueAA1Double = double.MinValue;
        private double _MinValueAA2Double = double.MaxValue;
        private double _MaxValueAA2Double = double.MinValue;
        private double _MinValueAA3Double = double.MaxValue;
        private double _MaxValueAA3Double = double.MinValue;

        /// <summary>
        /// Formatted strings for the value readouts, taken from MeasuringValue by UpdateValues on
        /// each successful read.
        /// </summary>
        private string _K1_DP_Value = "";
        private string _K1_ANZ_Value = "";
        private string _K2_DP_Value = "";
        private string _K2_ANZ_Value = "";
        private string _K3_DP_Value = "";
        private string _K3_ANZ_Value = "";
        private string _Analogausgang1_Value = "";
        private string _Analogausgang2_Value = "";
        private string _Analogausgang3_Value = "";

        /// <summary>
        /// Lower bounds of the nine chart axes, one per DataPoint.Y_Value1..9; the public setters
        /// only ever lower them, and ResetYAxis is the only place that raises them back to 0.0.
        /// </summary>
        private double _Y_Min1;
        private double _Y_Min2;
        private double _Y_Min3;
        private double _Y_Min4;
        private double _Y_Min5;
        private double _Y_Min6;
        private double _Y_Min7;
        private double _Y_Min8;
        private double _Y_Min9;

        /// <summary>
        /// Upper bounds of the nine axes, starting at 1.0 so a fresh axis spans 0..1; the public
        /// setters only ever raise them.
        /// </summary>
        private double _Y_Max1 = 1.0;
        private double _Y_Max2 = 1.0;
        private double _Y_Max3 = 1.0;
        private double _Y_Max4 = 1.0;
        private double _Y_Max5 = 1.0;
        private double _Y_Max6 = 1.0;
        private double _Y_Max7 = 1.0;
        private double _Y_Max8 = 1.0;
        private double _Y_Max9 = 1.0;

        private string _RealTimeWindowHeaderLeft = "";
        private string _RealTimeWindowHeaderMiddle = "";
        private string _RealTimeWindowHeaderRight = "";
        /// <summary>
        /// Starts from the persisted setting; the property setter does not write it back, only
        /// OnButtonLoggerFilenameAction does.
        /// </summary>
        private string _LoggerFilename = Settings.LoggerFilename;

        #endregion

        /// <summary>
        /// Chart source. IntervallTimer_Start replaces this instance without raising a change, and
        /// UpdateValues raises it when the new collection receives its first point.
        /// </summary>
        public ObservableCollection<DataPoint> MyData { get; set; }

        #region COMMAND

        public RelayCommand OnLoadedCommand { get; private set; }

        public RelayCommand OnButtonLoggerFilenameCommand { get; private set; }

        public RelayCommand OnButtonMW1Command { get; private set; }

        public RelayCommand OnButtonMW2Command { get; private set; }

        public RelayCommand OnButtonMW3Command { get; private set; }

        public RelayCommand OnButtonAA1Command { get; private set; }

        public RelayCommand OnButtonAA2Command { get; private set; }

        public RelayCommand OnButtonAA3Command { get; private set; }

        #endregion

        /// <summary>
        /// Wires each command to its private handler and seeds MyData with two zero-valued points
        /// one second apart; those seeds only live until IntervallTimer_Start swaps in an empty
        /// collection.
        /// </summary>
        public DE90_RealTimeUserControlViewModel()
        {
            OnLoadedCommand = new RelayCommand(OnLoadedAction);
            OnButtonLoggerFilenameCommand = new RelayCommand(OnButtonLoggerFilenameAction);
            OnButtonMW1Command = new RelayCommand(OnButtonMW1Action);
            OnButtonMW2Command = new RelayCommand(OnButtonMW2Action);
            OnButtonMW3Command = new RelayCommand(OnButtonMW3Action);
            OnButtonAA1Command = new RelayCommand(OnButtonAA1Action);
            OnButtonAA2Command = new RelayCommand(OnButtonAA2Action);
            OnButtonAA3Command = new RelayCommand(OnButtonAA3Action);

            MyData = new ObservableCollection<DataPoint>();
            MyData.Add(new DataPoint
            {
                TimeCode = DateTime.Now,
                Y_Value1 = 00.0,
                Y_Value2 = 00.0,
                Y_Value3 = 00.0,
                Y_Value4 = 00.0,
                Y_Value5 = 00.0,
                Y_Value6 = 00.0,
                Y_Value7 = 00.0,
                Y_Value8 = 00.0,
                Y_Value9 = 00.0,
                Index = 0
            });
            MyData.Add(new DataPoint
            {
                TimeCode = DateTime.Now.AddSeconds(1),
                Y_Value1 = 00.0,
                Y_Value2 = 00.0,
                Y_Value3 = 00.0,
                Y_Value4 = 00.0,
                Y_Value5 = 00.0,
                Y_Value6 = 00.0,
                Y_Value7 = 00.0,
                Y_Value8 = 00.0,
                Y_Value9 = 00.0,
                Index = 0
            });
        }

        public DE90_Parameter_DataClass MyDE90_Data { get; set; }

        public USBItem MyUSBItem { get; set; }

        /// <summary>
        /// The setter always reapplies the interval to a live timer and always rebuilds MySpeicher,
        /// even when the value is unchanged, so any assignment clears the collected min/max
        /// history.
        /// </summary>
        public long TimerMessIntervall
        {
            get
            {
                return _TimerMessIntervall;
            }

            set
            {
                if (TimerMessIntervall != value)
                {
                    _TimerMessIntervall = value;
                }
                if (_IntervallTimer != null)
                {
                    // DispatcherTimer takes a TimeSpan; for example 500 becomes 0.5 seconds and
                    // takes effect for the next countdown.
                    _IntervallTimer.Interval = TimeSpan.FromMilliseconds(TimerMessIntervall);
                }
                InitMesswertSpeicher();
            }
        }

        #region INTERVAL TIMER

        /// <summary>
        /// Realtime Datenupdate Timer starten
        /// </summary>
        /// <param name="timerIntervall_ms">Ausgewähltes Zeitintervall, falls nicht angegeben wird das GUI-Combo-Item  genommen</param>
        public void IntervallTimer_Start(DE90_Parameter_DataClass data, USBItem usb, long timerIntervall_ms = -1)
        {
            // Calling Start while a timer already exists does nothing, including ignoring the new
            // data, USB item and interval; IntervallTimer_Stop must be called first to begin a new
            // run.
            if (_IntervallTimer == null)
            {
                // A new, empty collection drops the constructor seeds and any previous run;
                // UpdateValues notifies the view once the first point arrives.
                MyData = new ObservableCollection<DataPoint>();

                // Axis ranges go back to 0..1 here, because the axis setters could otherwise only
                // widen them from the previous run.
                ResetYAxis();
                MyDE90_Data = data;
                MyUSBItem = usb;

                // Through the checkbox setter this also raises ButtonMW1Selected and makes the K1
                // input series visible.
                CheckBoxMW1Enabled = true;
                // The AA chart flags copy the AA enable flags as they were last set, which
                // UpdateValues writes on each successful read; before any read they are false, so
                // the output series start hidden.
                VisChart_AA1 = IsAA1Enable;
                VisChart_AA2 = IsAA2Enable;
                VisChart_AA3 = IsAA3Enable;

                _IntervallTimer = new DispatcherTimer();

                // -1 is the marker for "use the combo selection", and reading
                // SelectedItemTimerIntervall_ms requires that an item has been selected, as
                // OnLoadedAction does when the control loads.
                if (timerIntervall_ms != -1)
                {
                    // The timer already exists at this point, so the TimerMessIntervall setter
                    // applies the interval to it and creates MySpeicher.
                    TimerMessIntervall = timerIntervall_ms;
                }
                else
                {
                    TimerMessIntervall = SelectedItemTimerIntervall_ms;
                }
                _IntervallTimer.Start();
                // The handler is attached right after Start; when this runs on the dispatcher
                // thread, the first Tick arrives only after the interval, so no tick is missed.
                _IntervallTimer.Tick += (o, e) => { DoRealTimeIntervallTimer(); };

                InitMesswertSpeicher();
            }
        }

        /// <summary>
        /// Builds a new store only while a timer exists, so changing the window or interval while
        /// stopped is just remembered and applied at the next start. With window index 2 (30 s) and
        /// a 500 ms interval, the store is created with 30000 and 500.
        /// </summary>
        private void InitMesswertSpeicher()
        {
            if (_IntervallTimer != null)
            {
                // The index must be within SpeicherTimerIntervallItems, 0 to 9; the index setter
                // already rejects negative values.
                long zeitraum = SpeicherTimerIntervallItems[ComboBoxSelectedIndexMinMaxIntervall].Value;
                long t = TimerMessIntervall;
                MySpeicher = new Model.MesswertSpeicher(zeitraum * 1000, t );
            }
        }

        /// <summary>
        /// Writes the backing fields directly because the public Y_Min setters only lower and the
        /// Y_Max setters only raise, so resetting through them would be ignored. It then notifies
        /// all eighteen properties so the chart redraws with 0..1 ranges.
        /// </summary>
        private void ResetYAxis()
        {
            _Y_Min1 = 0.0;
            _Y_Min2 = 0.0;
            _Y_Min3 = 0.0;
            _Y_Min4 = 0.0;
            _Y_Min5 = 0.0;
            _Y_Min6 = 0.0;
            _Y_Min7 = 0.0;
            _Y_Min8 = 0.0;
            _Y_Min9 = 0.0;

            _Y_Max1 = 1.0;
            _Y_Max2 = 1.0;
            _Y_Max3 = 1.0;
            _Y_Max4 = 1.0;
            _Y_Max5 = 1.0;
            _Y_Max6 = 1.0;
            _Y_Max7 = 1.0;
            _Y_Max8 = 1.0;
            _Y_Max9 = 1.0;

            RaisePropertyChanged(() => Y_Min1);
            RaisePropertyChanged(() => Y_Min2);
            RaisePropertyChanged(() => Y_Min3);
            RaisePropertyChanged(() => Y_Min4);
            RaisePropertyChanged(() => Y_Min5);
            RaisePropertyChanged(() => Y_Min6);
            RaisePropertyChanged(() => Y_Min7);
            RaisePropertyChanged(() => Y_Min8);
            RaisePropertyChanged(() => Y_Min9);

            RaisePropertyChanged(() => Y_Max1);
            RaisePropertyChanged(() => Y_Max2);
            RaisePropertyChanged(() => Y_Max3);
            RaisePropertyChanged(() => Y_Max4);
            RaisePropertyChanged(() => Y_Max5);
            RaisePropertyChanged(() => Y_Max6);
            RaisePropertyChanged(() => Y_Max7);
            RaisePropertyChanged(() => Y_Max8);
            RaisePropertyChanged(() => Y_Max9);
        }

        /// <summary>
        /// Realtime Datenupdate Timer stopen
        /// </summary>
        public void IntervallTimer_Stop()
        {
            // Stopping drops the timer reference, so a later IntervallTimer_Start builds a new
            // timer, clears MyData and resets the axes instead of continuing the old run.
            if (_IntervallTimer != null)
            {
                _IntervallTimer.Stop();
                _IntervallTimer = null;
            }
        }

        /// <summary>
        /// Pausing keeps the timer, MyData, MySpeicher and the axes untouched; turning off
        /// IsEnabled just stops further ticks until IntervallTimer_Resume.
        /// </summary>
        public void IntervallTimer_Pause()
        {
            if (_IntervallTimer != null)
            {
                _IntervallTimer.IsEnabled = false;
            }
        }

        public void IntervallTimer_Resume()
        {
            if (_IntervallTimer != null)
            {
                _IntervallTimer.IsEnabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Runs on every tick. It disables the timer while it works and enables it again
        /// afterwards, which restarts the countdown, so the next tick comes one interval after this
        /// work finishes. The steps run in order: read values, UpdateValues, UpdateLimits, add to
        /// MySpeicher, then UpdateMinMaxValues.
        /// </summary>
        private void DoRealTimeIntervallTimer()
        {
            // Starts as true so that a missing USB item, missing data or invalid data skips the
            // tick silently; only a failed ReadMeasuringValues prints the console message.
            bool dataOk = true;
            if (_IntervallTimer != null)
            {
                _IntervallTimer.IsEnabled = false;
                if ((MyUSBItem != null) && (MyDE90_Data != null))
                {
                    if (MyDE90_Data.DataValid)
                    {
                        // The read refreshes MyDE90_Data.MeasuringValues, and its boolean result
                        // decides whether any view state is updated on this tick.
                        dataOk = MyDE90_Data.ReadMeasuringValues(MyUSBItem.GetDeviceInfo());

                        if (dataOk)
                        {
                            // UpdateValues must come first because it sets IsAA*Enable and
                            // IsK*Enable, which UpdateMinMaxValues then uses as gates.
                            // UpdateLimits after it can only widen the axes further.
                            UpdateValues(MyDE90_Data.MeasuringValues);
                            UpdateLimits(MyDE90_Data);

                            // Channels 0, 1 and 2 go into the store before UpdateMinMaxValues
                            // reads it, so the readouts already include this tick; MySpeicher
                            // exists because the timer does.
                            MySpeicher.Add(MyDE90_Data.MeasuringValues.GetMeasuringValue(0), MyDE90_Data.MeasuringValues.GetMeasuringValue(1), MyDE90_Data.MeasuringValues.GetMeasuringValue(2));
                            UpdateMinMaxValues();
                        }
                    }
                }
                _IntervallTimer.IsEnabled = true;

                if (!dataOk)
                {
                    Console.WriteLine("Messwerte ungültig!");
                }
            }
        }

        /// <summary>
        /// Pulls three MeasuringValue entries by index (post-increment yields 0, 1, 2 for K1, K2,
        /// K3). It copies their strings and flags into bound properties and then builds, stores and
        /// optionally logs one chart point.
        /// </summary>
        private void UpdateValues(MeasuringValueClass meas)
        {
            int n = 0;
            MeasuringValue m1 = meas.GetMeasuringValue(n++);
            K1_DP_Value = m1.InputValueString;
            K1_ANZ_Value = m1.MeasuringValueString;
            Analogausgang1_Value = m1.OutputValueString;

            MeasuringValue m2 = meas.GetMeasuringValue(n++);
            K2_DP_Value = m2.InputValueString;
            K2_ANZ_Value = m2.MeasuringValueString;
            Analogausgang2_Value = m2.OutputValueString;

            MeasuringValue m3 = meas.GetMeasuringValue(n++);
            K3_DP_Value = m3.InputValueString;
            K3_ANZ_Value = m3.MeasuringValueString;
            Analogausgang3_Value = m3.OutputValueString;

            IsK1Enable = meas.IsK1Enable;
            IsK2Enable = meas.IsK2Enable;
            IsK3Enable = meas.IsK3Enable;

            IsK1MesswertEnable = meas.IsK1MesswertEnable;
            IsK2MesswertEnable = meas.IsK2MesswertEnable;
            IsK3MesswertEnable = meas.IsK3MesswertEnable;

            IsK1AnzeigewertEnable = meas.IsK1AnzeigewertEnable;
            IsK2AnzeigewertEnable = meas.IsK2AnzeigewertEnable;
            IsK3AnzeigewertEnable = meas.IsK3AnzeigewertEnable;

            // Analog outputs count as active when their parameter reads as any nonzero integer;
            // these flags gate the AA min/max readouts and seed VisChart_AA* at the next start.
            IsAA1Enable = (MyDE90_Data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_WERK_AKTIV) != 0);
            IsAA2Enable = (MyDE90_Data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_WERK_AKTIV) != 0);
            IsAA3Enable = (MyDE90_Data.GetParameterValue_Int32(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_WERK_AKTIV) != 0);


            #region SP

            // The four switch points all come from the first channel's MeasuringValue: true maps
            // to the "closed" text and false to the "open" text.
            string notProgrammedOpened = ResStrings.TEXT_OFFEN;
            string notProgrammedClosed = ResStrings.TEXT_GESCHLOSSEN;

            SP1_StatusText = (m1.SP1_SwitchingState) ? notProgrammedClosed : notProgrammedOpened;
            SP2_StatusText = (m1.SP2_SwitchingState) ? notProgrammedClosed : notProgrammedOpened;
            SP3_StatusText = (m1.SP3_SwitchingState) ? notProgrammedClosed : notProgrammedOpened;
            SP4_StatusText = (m1.SP4_SwitchingState) ? notProgrammedClosed : notProgrammedOpened;

            SP1_Status = m1.SP1_SwitchingState;
            SP2_Status = m1.SP2_SwitchingState;
            SP3_Status = m1.SP3_SwitchingState;
            SP4_Status = m1.SP4_SwitchingState;

            #endregion


            // Series mapping: Y1/Y2 are K1 input and measuring value, Y3/Y4 the same for K2, Y5/Y6
            // for K3, and Y7..Y9 the three output values; the axis ranges in UpdateLimits follow
            // the same numbering. Index keeps its default.
            DataPoint newData = new DataPoint
            {
                TimeCode = DateTime.Now,
                Y_Value1 = m1.InputValueDouble,
                Y_Value2 = m1.MeasuringValueDouble,
                Y_Value3 = m2.InputValueDouble,
                Y_Value4 = m2.MeasuringValueDouble,
                Y_Value5 = m3.InputValueDouble,
                Y_Value6 = m3.MeasuringValueDouble,
                Y_Value7 = m1.OutputValueDouble,
                Y_Value8 = m2.OutputValueDouble,
                Y_Value9 = m3.OutputValueDouble
            };
            MyData.Add(newData);
            // Count is 1 only right after IntervallTimer_Start replaced MyData with an empty
            // collection, since otherwise it holds at least the two seeds or earlier points. The
            // notification makes bindings switch to the new instance.
            if (MyData.Count == 1)
            {
                RaisePropertyChanged(() => MyData);
            }
            // Trimming from the front keeps the newest points; at 10000 points, adding one more
            // removes the entry at index 0 once.
            while (MyData.Count > MAX_CHART_DATA_POINTS)
            {
                MyData.RemoveAt(0);
            }

            // Widens the axes so the new point is inside every range, before UpdateLimits merges
            // in the parameter-based ranges.
            UpdateLimits(newData);

            // The logger flag is checked on every point, so ticking or unticking the checkbox
            // takes effect on the next successful read; SaveLogger's result is not used here.
            if (CheckBoxLoggerEnable)
            {
                SaveLogger(LoggerFilename, newData, m1);
            }

        }

        /// <summary>
        /// Reads the current window minima and maxima from MySpeicher. Channel 1 input and display
        /// values are always refreshed, while K2, K3 and the three outputs are refreshed only while
        /// their enable flag is set. A disabled channel keeps its last readout, or stays blank if
        /// it was never filled.
        /// </summary>
        private void UpdateMinMaxValues()
        {
            MinValueMWDouble_K1 = MySpeicher.GetMinValue(KanalListeClass.KANAL_LISTE.KANAL_1, Model.MesswertSpeicher.MESSWERT_TYP.INPUT);
            MaxValueMWDouble_K1 = MySpeicher.GetMaxValue(KanalListeClass.KANAL_LISTE.KANAL_1, Model.MesswertSpeicher.MESSWERT_TYP.INPUT);
            MinValue_ANZ_Double_K1 = MySpeicher.GetMinValue(KanalListeClass.KANAL_LISTE.KANAL_1, Model.MesswertSpeicher.MESSWERT_TYP.ANZEIGEWERT);
            MaxValue_ANZ_Double_K1 = MySpeicher.GetMaxValue(KanalListeClass.KANAL_LISTE.KANAL_1, Model.MesswertSpeicher.MESSWERT_TYP.ANZEIGEWERT);
            if (IsAA1Enable)
            {
                MinValueAA1Double = MySpeicher.GetMinValue(KanalListeClass.KANAL_LISTE.KANAL_1, Model.MesswertSpeicher.MESSWERT_TYP.OUTPUT);
                MaxValueAA1Double = MySpeicher.GetMaxValue(KanalListeClass.KANAL_LISTE.KANAL_1, Model.MesswertSpeicher.MESSWERT_TYP.OUTPUT);
            }

            if (IsK2Enable)
            {
                MinValueMWDouble_K2 = MySpeicher.GetMinValue(KanalListeClass.KANAL_LISTE.KANAL_2, Model.MesswertSpeicher.MESSWERT_TYP.INPUT);
                MaxValueMWDouble_K2 = MySpeicher.GetMaxValue(KanalListeClass.KANAL_LISTE.KANAL_2, Model.MesswertSpeicher.MESSWERT_TYP.INPUT);
                MinValue_ANZ_Double_K2 = MySpeicher.GetMinValue(KanalListeClass.KANAL_LISTE.KANAL_2, Model.MesswertSpeicher.MESSWERT_TYP.ANZEIGEWERT);
                MaxValue_ANZ_Double_K2 = MySpeicher.GetMaxValue(KanalListeClass.KANAL_LISTE.KANAL_2, Model.MesswertSpeicher.MESSWERT_TYP.ANZEIGEWERT);
            }
            if (IsAA2Enable)
            {
                MinValueAA2Double = MySpeicher.GetMinValue(KanalListeClass.KANAL_LISTE.KANAL_2, Model.MesswertSpeicher.MESSWERT_TYP.OUTPUT);
                MaxValueAA2Double = MySpeicher.GetMaxValue(KanalListeClass.KANAL_LISTE.KANAL_2, Model.MesswertSpeicher.MESSWERT_TYP.OUTPUT);
            }


            if (IsK3Enable)
            {
                MinValueMWDouble_K3 = MySpeicher.GetMinValue(KanalListeClass.KANAL_LISTE.KANAL_3, Model.MesswertSpeicher.MESSWERT_TYP.INPUT);
                MaxValueMWDouble_K3 = MySpeicher.GetMaxValue(KanalListeClass.KANAL_LISTE.KANAL_3, Model.MesswertSpeicher.MESSWERT_TYP.INPUT);
                MinValue_ANZ_Double_K3 = MySpeicher.GetMinValue(KanalListeClass.KANAL_LISTE.KANAL_3, Model.MesswertSpeicher.MESSWERT_TYP.ANZEIGEWERT);
                MaxValue_ANZ_Double_K3 = MySpeicher.GetMaxValue(KanalListeClass.KANAL_LISTE.KANAL_3, Model.MesswertSpeicher.MESSWERT_TYP.ANZEIGEWERT);
            }
            if (IsAA3Enable)
            {
                MinValueAA3Double = MySpeicher.GetMinValue(KanalListeClass.KANAL_LISTE.KANAL_3, Model.MesswertSpeicher.MESSWERT_TYP.OUTPUT);
                MaxValueAA3Double = MySpeicher.GetMaxValue(KanalListeClass.KANAL_LISTE.KANAL_3, Model.MesswertSpeicher.MESSWERT_TYP.OUTPUT);
            }
        }

        #region MW K1

        /// <summary>
        /// The double property holds the raw value; its setter notifies only the formatted string
        /// property MinValue_MW_K1, which is what the view shows.
        /// </summary>
        public double MinValueMWDouble_K1
        {
            get
            {
                return _MinValueMWDouble_K1;
            }

            set
            {
                _MinValueMWDouble_K1 = value;
                RaisePropertyChanged(() => MinValue_MW_K1);
            }
        }

        /// <summary>
        /// Formats the minimum with three decimals through Converter.DoubleToString, or returns an
        /// empty text while the field still holds the double.MaxValue sentinel.
        /// </summary>
        public string MinValue_MW_K1
        {
            get
            {
                string text = "";
                double val = _MinValueMWDouble_K1;
                if (val != Double.MaxValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MaxValueMWDouble_K1
        {
            get
            {
                return _MaxValueMWDouble_K1;
            }

            set
            {
                _MaxValueMWDouble_K1 = value;
                RaisePropertyChanged(() => MaxValue_MW_K1);
            }
        }

        /// <summary>
        /// Mirror of the minimum text: empty while the maximum still holds double.MinValue,
        /// otherwise three decimals.
        /// </summary>
        public string MaxValue_MW_K1
        {
            get
            {
                string text = "";
                double val = _MaxValueMWDouble_K1;
                if (val != Double.MinValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        #endregion

        #region MW K2

        /// <summary>
        /// Same double/text pattern as channel 1, fed by UpdateMinMaxValues only while IsK2Enable
        /// is true.
        /// </summary>
        public double MinValueMWDouble_K2
        {
            get
            {
                return _MinValueMWDouble_K2;
            }

            set
            {
                _MinValueMWDouble_K2 = value;
                RaisePropertyChanged(() => MinValue_MW_K2);
            }
        }

        public string MinValue_MW_K2
        {
            get
            {
                string text = "";
                double val = _MinValueMWDouble_K2;
                if (val != Double.MaxValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MaxValueMWDouble_K2
        {
            get
            {
                return _MaxValueMWDouble_K2;
            }

            set
            {
                _MaxValueMWDouble_K2 = value;
                RaisePropertyChanged(() => MaxValue_MW_K2);
            }
        }

        public string MaxValue_MW_K2
        {
            get
            {
                string text = "";
                double val = _MaxValueMWDouble_K2;
                if (val != Double.MinValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        #endregion

        #region MW K3

        /// <summary>
        /// Channel 3 input minimum and maximum, updated only while IsK3Enable is true; the text
        /// properties keep the same sentinel rules.
        /// </summary>
        public double MinValueMWDouble_K3
        {
            get
            {
                return _MinValueMWDouble_K3;
            }

            set
            {
                _MinValueMWDouble_K3 = value;
                RaisePropertyChanged(() => MinValue_MW_K3);
            }
        }

        public string MinValue_MW_K3
        {
            get
            {
                string text = "";
                double val = _MinValueMWDouble_K3;
                if (val != Double.MaxValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MaxValueMWDouble_K3
        {
            get
            {
                return _MaxValueMWDouble_K3;
            }

            set
            {
                _MaxValueMWDouble_K3 = value;
                RaisePropertyChanged(() => MaxValue_MW_K3);
            }
        }

        public string MaxValue_MW_K3
        {
            get
            {
                string text = "";
                double val = _MaxValueMWDouble_K3;
                if (val != Double.MinValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        #endregion

        #region ANZ K1

        /// <summary>
        /// Display-value extremes for channel 1, refreshed on every successful tick; the text
        /// getter reads through the property rather than the field, with the same result.
        /// </summary>
        public double MinValue_ANZ_Double_K1
        {
            get
            {
                return _MinValue_ANZ_Double_K1;
            }

            set
            {
                _MinValue_ANZ_Double_K1 = value;
                RaisePropertyChanged(() => MinValue_ANZ_K1);
            }
        }

        public string MinValue_ANZ_K1
        {
            get
            {
                string text = "";
                double val = MinValue_ANZ_Double_K1;
                if (val != Double.MaxValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MaxValue_ANZ_Double_K1
        {
            get
            {
                return _MaxValue_ANZ_Double_K1;
            }

            set
            {
                _MaxValue_ANZ_Double_K1 = value;
                RaisePropertyChanged(() => MaxValue_ANZ_K1);
            }
        }

        public string MaxValue_ANZ_K1
        {
            get
            {
                string text = "";
                double val = MaxValue_ANZ_Double_K1;
                if (val != Double.MinValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        #endregion

        #region ANZ K2

        /// <summary>
        /// Display-value extremes for channel 2, written only while IsK2Enable is true.
        /// </summary>
        public double MinValue_ANZ_Double_K2
        {
            get
            {
                return _MinValue_ANZ_Double_K2;
            }

            set
            {
                _MinValue_ANZ_Double_K2 = value;
                RaisePropertyChanged(() => MinValue_ANZ_K2);
            }
        }

        public string MinValue_ANZ_K2
        {
            get
            {
                string text = "";
                double val = MinValue_ANZ_Double_K2;
                if (val != Double.MaxValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MaxValue_ANZ_Double_K2
        {
            get
            {
                return _MaxValue_ANZ_Double_K2;
            }

            set
            {
                _MaxValue_ANZ_Double_K2 = value;
                RaisePropertyChanged(() => MaxValue_ANZ_K2);
            }
        }

        public string MaxValue_ANZ_K2
        {
            get
            {
                string text = "";
                double val = MaxValue_ANZ_Double_K2;
                if (val != Double.MinValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        #endregion

        #region ANZ K3

        /// <summary>
        /// Display-value extremes for channel 3, written only while IsK3Enable is true.
        /// </summary>
        public double MinValue_ANZ_Double_K3
        {
            get
            {
                return _MinValue_ANZ_Double_K3;
            }

            set
            {
                _MinValue_ANZ_Double_K3 = value;
                RaisePropertyChanged(() => MinValue_ANZ_K3);
            }
        }

        public string MinValue_ANZ_K3
        {
            get
            {
                string text = "";
                double val = MinValue_ANZ_Double_K3;
                if (val != Double.MaxValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MaxValue_ANZ_Double_K3
        {
            get
            {
                return _MaxValue_ANZ_Double_K3;
            }

            set
            {
                _MaxValue_ANZ_Double_K3 = value;
                RaisePropertyChanged(() => MaxValue_ANZ_K3);
            }
        }

        public string MaxValue_ANZ_K3
        {
            get
            {
                string text = "";
                double val = MaxValue_ANZ_Double_K3;
                if (val != Double.MinValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        #endregion

        #region AA Value

        /// <summary>
        /// Output-value extremes for the three analog outputs, each written only while the matching
        /// IsAA*Enable flag is true; blank text again means no value yet.
        /// </summary>
        public double MinValueAA1Double
        {
            get
            {
                return _MinValueAA1Double;
            }

            set
            {
                _MinValueAA1Double = value;
                RaisePropertyChanged(() => MinValue_AA1);
            }
        }

        public string MinValue_AA1
        {
            get
            {
                string text = "";
                double val = MinValueAA1Double;
                if (val != Double.MaxValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MaxValueAA1Double
        {
            get
            {
                return _MaxValueAA1Double;
            }

            set
            {
                _MaxValueAA1Double = value;
                RaisePropertyChanged(() => MaxValue_AA1);
            }
        }

        public string MaxValue_AA1
        {
            get
            {
                string text = "";
                double val = MaxValueAA1Double;
                if (val != Double.MinValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MinValueAA2Double
        {
            get
            {
                return _MinValueAA2Double;
            }

            set
            {
                _MinValueAA2Double = value;
                RaisePropertyChanged(() => MinValue_AA2);
            }
        }

        public string MinValue_AA2
        {
            get
            {
                string text = "";
                double val = MinValueAA2Double;
                if (val != Double.MaxValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MaxValueAA2Double
        {
            get
            {
                return _MaxValueAA2Double;
            }

            set
            {
                _MaxValueAA2Double = value;
                RaisePropertyChanged(() => MaxValue_AA2);
            }
        }

        public string MaxValue_AA2
        {
            get
            {
                string text = "";
                double val = MaxValueAA2Double;
                if (val != Double.MinValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MinValueAA3Double
        {
            get
            {
                return _MinValueAA3Double;
            }

            set
            {
                _MinValueAA3Double = value;
                RaisePropertyChanged(() => MinValue_AA3);
            }
        }

        public string MinValue_AA3
        {
            get
            {
                string text = "";
                double val = MinValueAA3Double;
                if (val != Double.MaxValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        public double MaxValueAA3Double
        {
            get
            {
                return _MaxValueAA3Double;
            }

            set
            {
                _MaxValueAA3Double = value;
                RaisePropertyChanged(() => MaxValue_AA3);
            }
        }

        public string MaxValue_AA3
        {
            get
            {
                string text = "";
                double val = MaxValueAA3Double;
                if (val != Double.MinValue)
                {
                    text = Converter.DoubleToString(val, 3);
                }
                return text;
            }
        }

        #endregion

        #region BUTTONS

        /// <summary>
        /// Derived, read-only state: the button counts as selected when either the input or the
        /// display checkbox of the channel is on. The checkbox setters raise its change
        /// notification because it has no field of its own.
        /// </summary>
        public bool ButtonMW1Selected
        {
            get
            {
                return CheckBoxMW1Enabled | CheckBoxANZ1Enabled;
            }
        }

        public bool ButtonMW2Selected
        {
            get
            {
                return CheckBoxMW2Enabled | CheckBoxANZ2Enabled;
            }
        }

        public bool ButtonMW3Selected
        {
            get
            {
                return CheckBoxMW3Enabled | CheckBoxANZ3Enabled;
            }
        }

        /// <summary>
        /// Acts as one toggle for both checkboxes: if neither is on, both are switched on; if
        /// either is on, both are switched off. For example, with input on and display off, one
        /// press turns both off.
        /// </summary>
        private void OnButtonMW1Action()
        {
            if (!ButtonMW1Selected)
            {
                CheckBoxMW1Enabled = true;
                CheckBoxANZ1Enabled = true;
            }
            else
            {
                CheckBoxMW1Enabled = false;
                CheckBoxANZ1Enabled = false;
            }
        }

        private void OnButtonMW2Action()
        {
            if (!ButtonMW2Selected)
            {
                CheckBoxMW2Enabled = true;
                CheckBoxANZ2Enabled = true;
            }
            else
            {
                CheckBoxMW2Enabled = false;
                CheckBoxANZ2Enabled = false;
            }
        }

        private void OnButtonMW3Action()
        {
            if (!ButtonMW3Selected)
            {
                CheckBoxMW3Enabled = true;
                CheckBoxANZ3Enabled = true;
            }
            else
            {
                CheckBoxMW3Enabled = false;
                CheckBoxANZ3Enabled = false;
            }
        }

        /// <summary>
        /// Flips the output 1 series visibility; unlike the channel buttons there is no checkbox
        /// pair behind it.
        /// </summary>
        private void OnButtonAA1Action()
        {
            if (!VisChart_AA1)
            {
                VisChart_AA1 = true;
            }
            else
            {
                VisChart_AA1 = false;
            }
        }

        private void OnButtonAA2Action()
        {
            if (!VisChart_AA2)
            {
                VisChart_AA2 = true;
            }
            else
            {
                VisChart_AA2 = false;
            }
        }

        private void OnButtonAA3Action()
        {
            if (!VisChart_AA3)
            {
                VisChart_AA3 = true;
            }
            else
            {
                VisChart_AA3 = false;
            }
        }


        private bool _CheckBoxMW1Enabled;

        /// <summary>
        /// Besides notifying for itself, the setter notifies ButtonMW1Selected and copies the value
        /// into VisChart_K1_MW, so the checkbox is the one switch for the K1 input series.
        /// </summary>
        public bool CheckBoxMW1Enabled
        {
            get
            {
                return _CheckBoxMW1Enabled;
            }

            set
            {
                _CheckBoxMW1Enabled = value;
                RaisePropertyChanged(() => CheckBoxMW1Enabled);
                RaisePropertyChanged(() => ButtonMW1Selected);
                VisChart_K1_MW = CheckBoxMW1Enabled;
            }
        }

        private bool _CheckBoxANZ1Enabled;

        /// <summary>
        /// Same chain for the K1 display series: notify, refresh the derived button state, mirror
        /// into VisChart_K1_ANZ.
        /// </summary>
        public bool CheckBoxANZ1Enabled
        {
            get
            {
                return _CheckBoxANZ1Enabled;
            }

            set
            {
                _CheckBoxANZ1Enabled = value;
                RaisePropertyChanged(() => CheckBoxANZ1Enabled);
                RaisePropertyChanged(() => ButtonMW1Selected);
                VisChart_K1_ANZ = CheckBoxANZ1Enabled;
            }
        }

        private bool _CheckBoxMW2Enabled;

        /// <summary>
        /// Channel 2 input checkbox, driving VisChart_K2_MW and ButtonMW2Selected.
        /// </summary>
        public bool CheckBoxMW2Enabled
        {
            get
            {
                return _CheckBoxMW2Enabled;
            }

            set
            {
                _CheckBoxMW2Enabled = value;
                RaisePropertyChanged(() => CheckBoxMW2Enabled);
                RaisePropertyChanged(() => ButtonMW2Selected);
                VisChart_K2_MW = CheckBoxMW2Enabled;
            }
        }

        private bool _CheckBoxANZ2Enabled;

        /// <summary>
        /// Channel 2 display checkbox, driving VisChart_K2_ANZ and ButtonMW2Selected.
        /// </summary>
        public bool CheckBoxANZ2Enabled
        {
            get
            {
                return _CheckBoxANZ2Enabled;
            }

            set
            {
                _CheckBoxANZ2Enabled = value;
                RaisePropertyChanged(() => CheckBoxANZ2Enabled);
                RaisePropertyChanged(() => ButtonMW2Selected);
                VisChart_K2_ANZ = CheckBoxANZ2Enabled;
            }
        }

        private bool _CheckBoxMW3Enabled;

        /// <summary>
        /// Channel 3 input checkbox, driving VisChart_K3_MW and ButtonMW3Selected.
        /// </summary>
        public bool CheckBoxMW3Enabled
        {
            get
            {
                return _CheckBoxMW3Enabled;
            }

            set
            {
                _CheckBoxMW3Enabled = value;
                RaisePropertyChanged(() => CheckBoxMW3Enabled);
                RaisePropertyChanged(() => ButtonMW3Selected);
                VisChart_K3_MW = CheckBoxMW3Enabled;
            }
        }

        private bool _CheckBoxANZ3Enabled;

        /// <summary>
        /// Channel 3 display checkbox, driving VisChart_K3_ANZ and ButtonMW3Selected.
        /// </summary>
        public bool CheckBoxANZ3Enabled
        {
            get
            {
                return _CheckBoxANZ3Enabled;
            }

            set
            {
                _CheckBoxANZ3Enabled = value;
                RaisePropertyChanged(() => CheckBoxANZ3Enabled);
                RaisePropertyChanged(() => ButtonMW3Selected);
                VisChart_K3_ANZ = CheckBoxANZ3Enabled;
            }
        }

        #endregion

        #region SAVE

        /// <summary>
        /// Messdaten in Datei schreiben
        /// </summary>
        /// <param name="filename">Dateiname</param>
        /// <returns>OK?</returns>
        private bool SaveLogger(string filename, DataPoint dp, MeasuringValue m1)
        {
            // Returns true only when the line was written; any exception, for example a locked
            // file or an invalid path, is printed to the console and turns the result into false.
            bool ret = false;
            string strHeaders = "";

            try
            {
                #region PROT

                // The header is chosen before the file is opened, since OpenOrCreate creates it;
                // the header line is therefore written only when the file did not exist
                // beforehand.
                if (!File.Exists(filename))
                {
                    strHeaders = ResStrings.RT_TEXT_LOGGER_HEADER;
                }

                #endregion

                // Opening with OpenOrCreate and seeking to the end appends to an existing file;
                // disposing the StreamWriter also closes this stream.
                FileStream w = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Write);
                w.Seek(0, SeekOrigin.End);
                using (var sw = new StreamWriter(w, Encoding.Default))
                {
                    // Each line starts with the timestamp, then the nine series values and four
                    // switch states, every field followed by a semicolon. Date, time and numbers
                    // use the current culture, so a value may be written as "1,5" under a culture
                    // with a decimal comma.
                    string text = dp.TimeCode.ToShortDateString() + " " + dp.TimeCode.ToLongTimeString() + ";";

                    text += dp.Y_Value1.ToString() + ";";
                    text += dp.Y_Value2.ToString() + ";";
                    text += dp.Y_Value3.ToString() + ";";
                    text += dp.Y_Value4.ToString() + ";";
                    text += dp.Y_Value5.ToString() + ";";
                    text += dp.Y_Value6.ToString() + ";";
                    text += dp.Y_Value7.ToString() + ";";
                    text += dp.Y_Value8.ToString() + ";";
                    text += dp.Y_Value9.ToString() + ";";
                    // Switch states are written as "1" for true and "0" for false, in SP1..SP4
                    // order.
                    text += (m1.SP1_SwitchingState)? "1;" : "0;";
                    text += (m1.SP2_SwitchingState) ? "1;" : "0;";
                    text += (m1.SP3_SwitchingState) ? "1;" : "0;";
                    text += (m1.SP4_SwitchingState) ? "1;" : "0;";

                    if (!string.IsNullOrEmpty(strHeaders))
                    {
                        sw.WriteLine(strHeaders);
                    }
                    sw.WriteLine(text);
                }
                ret = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ret = false;
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Maps an output type code to a plotting range: "0" and "1" give 0..12, "2" gives 0..6,
        /// "3" and "4" give 0..22, and any other text, including null, keeps the default 0..10.
        /// </summary>
        private void SetAALimit(string aa_typ, out double minLimit, out double maxLimit)
        {
            minLimit = 0.0;
            maxLimit = 10.0;

            switch (aa_typ)
            {
                case "0":
                    minLimit = 0.0;
                    maxLimit = 12.0;
                    break;
                case "1":
                    minLimit = 0.0;
                    maxLimit = 12.0;
                    break;
                case "2":
                    minLimit = 0.0;
                    maxLimit = 6.0;
                    break;
                case "3":
                    minLimit = 0.0;
                    maxLimit = 22.0;
                    break;
                case "4":
                    minLimit = 0.0;
                    maxLimit = 22.0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Grows each of the nine ranges to include the point; because the setters also refuse to
        /// shrink, a range only ever expands until ResetYAxis. For example, Y_Max1 = 1.0 and
        /// Y_Value1 = 3.5 give Y_Max1 = 3.5, while a later 2.0 leaves it there.
        /// </summary>
        private void UpdateLimits(DataPoint dp)
        {
            if (dp.Y_Value1 < Y_Min1)
            {
                Y_Min1 = dp.Y_Value1;
            }
            if (dp.Y_Value1 > Y_Max1)
            {
                Y_Max1 = dp.Y_Value1;
            }

            if (dp.Y_Value2 < Y_Min2)
            {
                Y_Min2 = dp.Y_Value2;
            }
            if (dp.Y_Value2 > Y_Max2)
            {
                Y_Max2 = dp.Y_Value2;
            }

            if (dp.Y_Value3 < Y_Min3)
            {
                Y_Min3 = dp.Y_Value3;
            }
            if (dp.Y_Value3 > Y_Max3)
            {
                Y_Max3 = dp.Y_Value3;
            }

            if (dp.Y_Value4 < Y_Min4)
            {
                Y_Min4 = dp.Y_Value4;
            }
            if (dp.Y_Value4 > Y_Max4)
            {
                Y_Max4 = dp.Y_Value4;
            }

            if (dp.Y_Value5 < Y_Min5)
            {
                Y_Min5 = dp.Y_Value5;
            }
            if (dp.Y_Value5 > Y_Max5)
            {
                Y_Max5 = dp.Y_Value5;
            }

            if (dp.Y_Value6 < Y_Min6)
            {
                Y_Min6 = dp.Y_Value6;
            }
            if (dp.Y_Value6 > Y_Max6)
            {
                Y_Max6 = dp.Y_Value6;
            }

            if (dp.Y_Value7 < Y_Min7)
            {
                Y_Min7 = dp.Y_Value7;
            }
            if (dp.Y_Value7 > Y_Max7)
            {
                Y_Max7 = dp.Y_Value7;
            }

            if (dp.Y_Value8 < Y_Min8)
            {
                Y_Min8 = dp.Y_Value8;
            }
            if (dp.Y_Value8 > Y_Max8)
            {
                Y_Max8 = dp.Y_Value8;
            }

            if (dp.Y_Value9 < Y_Min9)
            {
                Y_Min9 = dp.Y_Value9;
            }
            if (dp.Y_Value9 > Y_Max9)
            {
                Y_Max9 = dp.Y_Value9;
            }

        }

        /// <summary>
        /// Derives ranges from device parameters and pads each by a tenth of its span on both
        /// sides. Since the axis setters only widen, these ranges are merged with the current ones,
        /// so each axis ends up covering the padded parameter range and all data since the last
        /// reset.
        /// </summary>
        private void UpdateLimits(DE90_Parameter_DataClass myData)
        {
            double minVal = 0.0;
            double maxVal = 10.0;

            // AA 1
            string aa_typ = myData.GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA1_UAMPERE);
            // Example: type "3" yields 0..22, so Y_Min7 becomes 0 - 2.2 = -2.2 and Y_Max7 becomes
            // 22 + 2.2 = 24.2.
            SetAALimit(aa_typ, out minVal, out maxVal);
            Y_Min7 = minVal - (maxVal - minVal) / 10;
            Y_Max7 = maxVal + (maxVal - minVal) / 10;

            // AA 2
            aa_typ = myData.GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA2_UAMPERE);
            SetAALimit(aa_typ, out minVal, out maxVal);
            Y_Min8 = minVal - (maxVal - minVal) / 10;
            Y_Max8 = maxVal + (maxVal - minVal) / 10;

            // AA 3
            aa_typ = myData.GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.AA3_UAMPERE);
            SetAALimit(aa_typ, out minVal, out maxVal);
            Y_Min9 = minVal - (maxVal - minVal) / 10;
            Y_Max9 = maxVal + (maxVal - minVal) / 10;

            ErrorStatus E_STATUS = ErrorStatus.OK;

            // Each call overwrites E_STATUS, so after these lines it holds only the status of the
            // last lookup.
            string k1_begin = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF, "0", out E_STATUS);
            string k1_end = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE, "1", out E_STATUS);
            string k1_green_yellow = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_FARBWECHSEL_GELB_GRUEN, "0", out E_STATUS);
            string k1_yellow_red = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_FARBWECHSEL_GELB_GRUEN, "1", out E_STATUS);

            string k2_begin = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF, "0", out E_STATUS);
            string k2_end = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE, "1", out E_STATUS);

            string k3_begin = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_USER_RANGE_ANF, "0", out E_STATUS);
            string k3_end = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_USER_RANGE_ENDE, "1", out E_STATUS);

            string k2_green_yellow = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_FARBWECHSEL_GELB_GRUEN, "0", out E_STATUS);
            string k2_yellow_red = myData.GetDisplayValueFromValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_FARBWECHSEL_GELB_GRUEN, "1", out E_STATUS);

            // Raw
            if (myData.IsFT90_Enable())
            {
                // In this branch only series 5 gets a parameter range, taken from the K3 user
                // range; series 6 keeps whatever range it has. Assigning 0.0 to both bounds in the
                // else branch widens nothing after a reset, so it leaves series 5 as it is.
                if (myData.IsFT90_3K_Enable())
                {
                    minVal = Converter.StringToDouble(k3_begin, -1);
                    maxVal = Converter.StringToDouble(k3_end, -1);
                    Y_Min5 = minVal - (maxVal - minVal) / 10;
                    Y_Max5 = maxVal + (maxVal - minVal) / 10;
                }
                else
                {
                    Y_Min5 = 0.0;
                    Y_Max5 = 0.0;
                }
            }
            else
            {
                // Mode "1" uses the display begin and end, mode "2" the dynamic-filter begin and
                // end, and any other mode falls back to 0..1. For example, begin 0 and end 100
                // give -10..110.
                string k3_mode = myData.GetParameterValue(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_MODUS);
                if (k3_mode == "1")
                {
                    minVal = myData.GetParameterValue_Double(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DISPLAY_BEGIN);
                    maxVal = myData.GetParameterValue_Double(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DISPLAY_ENDE);
                    Y_Min6 = minVal - (maxVal - minVal) / 10;
                    Y_Max6 = maxVal + (maxVal - minVal) / 10;
                }
                else if (k3_mode == "2")
                {
                    minVal = myData.GetParameterValue_Double(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DISPLAY_BEGIN);
                    maxVal = myData.GetParameterValue_Double(DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_DYN_FILTER_DISPLAY_END);
                    Y_Min6 = minVal - (maxVal - minVal) / 10;
                    Y_Max6 = maxVal + (maxVal - minVal) / 10;
                }
                else
                {
                    Y_Min6 = 0.0;
                    Y_Max6 = 1.0;
                }
                // Analog
                Y_Min5 = Y_Min6;
                Y_Max5 = Y_Max6;
            }

            // MW K1
            minVal = Converter.StringToDouble(k1_begin, -1);
            maxVal = Converter.StringToDouble(k1_end, -1);
            // Example: a K1 user range of "0" to "10" gives -1..11; a narrower range here can
            // never shrink an axis that data has already widened.
            Y_Min1 = minVal - (maxVal - minVal) / 10;
            Y_Max1 = maxVal + (maxVal - minVal) / 10;

            // ANZ K1
            minVal = Converter.StringToDouble(k1_green_yellow, -1);
            maxVal = Converter.StringToDouble(k1_yellow_red, -1);
            // The display-value axis of K1 is padded from the two colour-change values read above
            // in the same way as the user range.
            Y_Min2 = minVal - (maxVal - minVal) / 10;
            Y_Max2 = maxVal + (maxVal - minVal) / 10;

            // MW K2
            minVal = Converter.StringToDouble(k2_begin, -1);
            maxVal = Converter.StringToDouble(k2_end, -1);
            // Channel 2 user range, padded by 10% each side, for series 3.
            Y_Min3 = minVal - (maxVal - minVal) / 10;
            Y_Max3 = maxVal + (maxVal - minVal) / 10;

            // ANZ K2
            minVal = Converter.StringToDouble(k2_green_yellow, -1);
            maxVal = Converter.StringToDouble(k2_yellow_red, -1);
            // Channel 2 colour-change values, padded the same way, for series 4.
            Y_Min4 = minVal - (maxVal - minVal) / 10;
            Y_Max4 = maxVal + (maxVal - minVal) / 10;
        }


        #region MEASURING VALUES

        /// <summary>
        /// Readout strings, set by UpdateValues on each successful read; the setters notify even
        /// when the text has not changed.
        /// </summary>
        public string K1_DP_Value
        {
            get
            {
                return _K1_DP_Value;
            }

            set
            {
                _K1_DP_Value = value;
                RaisePropertyChanged(() => K1_DP_Value);
            }
        }

        public string K1_ANZ_Value
        {
            get
            {
                return _K1_ANZ_Value;
            }

            set
            {
                _K1_ANZ_Value = value;
                RaisePropertyChanged(() => K1_ANZ_Value);
            }
        }

        public string K2_DP_Value
        {
            get
            {
                return _K2_DP_Value;
            }

            set
            {
                _K2_DP_Value = value;
                RaisePropertyChanged(() => K2_DP_Value);
            }
        }

        public string K2_ANZ_Value
        {
            get
            {
                return _K2_ANZ_Value;
            }

            set
            {
                _K2_ANZ_Value = value;
                RaisePropertyChanged(() => K2_ANZ_Value);
            }
        }

        public string K3_DP_Value
        {
            get
            {
                return _K3_DP_Value;
            }

            set
            {
                _K3_DP_Value = value;
                RaisePropertyChanged(() => K3_DP_Value);
            }
        }

        public string K3_ANZ_Value
        {
            get
            {
                return _K3_ANZ_Value;
            }

            set
            {
                _K3_ANZ_Value = value;
                RaisePropertyChanged(() => K3_ANZ_Value);
            }
        }

        /// <summary>
        /// Output value texts, one per analog output, taken from OutputValueString of channels 1 to
        /// 3.
        /// </summary>
        public string Analogausgang1_Value
        {
            get
            {
                return _Analogausgang1_Value;
            }

            set
            {
                _Analogausgang1_Value = value;
                RaisePropertyChanged(() => Analogausgang1_Value);
            }
        }

        public string Analogausgang2_Value
        {
            get
            {
                return _Analogausgang2_Value;
            }

            set
            {
                _Analogausgang2_Value = value;
                RaisePropertyChanged(() => Analogausgang2_Value);
            }
        }

        public string Analogausgang3_Value
        {
            get
            {
                return _Analogausgang3_Value;
            }

            set
            {
                _Analogausgang3_Value = value;
                RaisePropertyChanged(() => Analogausgang3_Value);
            }
        }

        #endregion

        #region AXIS

        /// <summary>
        /// Only-lower rule: a value at or above the current minimum is ignored without
        /// notification, so for a current -1, assigning 0 does nothing and assigning -3 stores it
        /// and notifies. Only ResetYAxis can raise a minimum again.
        /// </summary>
        public double Y_Min1
        {
            get
            {
                return _Y_Min1;
            }

            set
            {
                if (value < _Y_Min1)
                {
                    _Y_Min1 = value;
                    RaisePropertyChanged(() => Y_Min1);
                }
            }
        }

        public double Y_Min2
        {
            get
            {
                return _Y_Min2;
            }

            set
            {
                if (value < _Y_Min2)
                {
                    _Y_Min2 = value;
                    RaisePropertyChanged(() => Y_Min2);
                }
            }
        }

        public double Y_Min3
        {
            get
            {
                return _Y_Min3;
            }

            set
            {
                if (value < _Y_Min3)
                {
                    _Y_Min3 = value;
                    RaisePropertyChanged(() => Y_Min3);
                }
            }
        }

        public double Y_Min4
        {
            get
            {
                return _Y_Min4;
            }

            set
            {
                if (value < _Y_Min4)
                {
                    _Y_Min4 = value;
                    RaisePropertyChanged(() => Y_Min4);
                }
            }
        }

        public double Y_Min5
        {
            get
            {
                return _Y_Min5;
            }

            set
            {
                if (value < _Y_Min5)
                {
                    _Y_Min5 = value;
                    RaisePropertyChanged(() => Y_Min5);
                }
            }
        }

        public double Y_Min6
        {
            get
            {
                return _Y_Min6;
            }

            set
            {
                if (value < _Y_Min6)
                {
                    _Y_Min6 = value;
                    RaisePropertyChanged(() => Y_Min6);
                }
            }
        }

        public double Y_Min7
        {
            get
            {
                return _Y_Min7;
            }

            set
            {
                if (value < _Y_Min7)
                {
                    _Y_Min7 = value;
                    RaisePropertyChanged(() => Y_Min7);
                }
            }
        }

        public double Y_Min8
        {
            get
            {
                return _Y_Min8;
            }

            set
            {
                if (value < _Y_Min8)
                {
                    _Y_Min8 = value;
                    RaisePropertyChanged(() => Y_Min8);
                }
            }
        }

        public double Y_Min9
        {
            get
            {
                return _Y_Min9;
            }

            set
            {
                if (value < _Y_Min9)
                {
                    _Y_Min9 = value;
                    RaisePropertyChanged(() => Y_Min9);
                }
            }
        }


        /// <summary>
        /// Only-raise rule, the mirror of the minima: a value at or below the current maximum is
        /// ignored, and only ResetYAxis can lower it again.
        /// </summary>
        public double Y_Max1
        {
            get
            {
                return _Y_Max1;
            }

            set
            {
                if (value > _Y_Max1)
                {
                    _Y_Max1 = value;
                    RaisePropertyChanged(() => Y_Max1);
                }
            }
        }

        public double Y_Max2
        {
            get
            {
                return _Y_Max2;
            }

            set
            {
                if (value > _Y_Max2)
                {
                    _Y_Max2 = value;
                    RaisePropertyChanged(() => Y_Max2);
                }
            }
        }

        public double Y_Max3
        {
            get
            {
                return _Y_Max3;
            }

            set
            {
                if (value > _Y_Max3)
                {
                    _Y_Max3 = value;
                    RaisePropertyChanged(() => Y_Max3);
                }
            }
        }

        public double Y_Max4
        {
            get
            {
                return _Y_Max4;
            }

            set
            {
                if (value > _Y_Max4)
                {
                    _Y_Max4 = value;
                    RaisePropertyChanged(() => Y_Max4);
                }
            }
        }

        public double Y_Max5
        {
            get
            {
                return _Y_Max5;
            }

            set
            {
                if (value > _Y_Max5)
                {
                    _Y_Max5 = value;
                    RaisePropertyChanged(() => Y_Max5);
                }
            }
        }

        public double Y_Max6
        {
            get
            {
                return _Y_Max6;
            }

            set
            {
                if (value > _Y_Max6)
                {
                    _Y_Max6 = value;
                    RaisePropertyChanged(() => Y_Max6);
                }
            }
        }

        public double Y_Max7
        {
            get
            {
                return _Y_Max7;
            }

            set
            {
                if (value > _Y_Max7)
                {
                    _Y_Max7 = value;
                    RaisePropertyChanged(() => Y_Max7);
                }
            }
        }

        public double Y_Max8
        {
            get
            {
                return _Y_Max8;
            }

            set
            {
                if (value > _Y_Max8)
                {
                    _Y_Max8 = value;
                    RaisePropertyChanged(() => Y_Max8);
                }
            }
        }

        public double Y_Max9
        {
            get
            {
                return _Y_Max9;
            }

            set
            {
                if (value > _Y_Max9)
                {
                    _Y_Max9 = value;
                    RaisePropertyChanged(() => Y_Max9);
                }
            }
        }

        /// <summary>
        /// Returns a new Legend object on every read, with only its Name set from the resource
        /// string.
        /// </summary>
        public Legend Legend_K1_DP
        {
            get
            {
                return new Legend()
                {
                    Name = ResStrings.TEXT_K1_DP,
                };
            }
        }

        /// <summary>
        /// Returns a new collection copied from MyData on each read, so the returned instance does
        /// not follow later additions or removals.
        /// </summary>
        public ObservableCollection<DataPoint> DataValues
        {
            get
            {
                return (new ObservableCollection<DataPoint>(MyData));
            }
        }

        /// <summary>
        /// Lazy iterator over the live MyData; items come from the collection at the time of
        /// enumeration, and changing MyData during an enumeration makes the collection's enumerator
        /// throw.
        /// </summary>
        public IEnumerable<DataPoint> DataValues_old
        {
            get
            {
                foreach (DataPoint i in MyData)
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Lazy sequence of the timestamps of the points currently in MyData, in insertion order.
        /// </summary>
        public IEnumerable<DateTime> TimeCodeItems
        {
            get
            {
                foreach (DataPoint i in MyData)
                {
                    yield return i.TimeCode;
                }
            }
        }

        #endregion

        /// <summary>
        /// Texts of the window entries in list order, so the combo's selected index maps straight
        /// back to SpeicherTimerIntervallItems.
        /// </summary>
        public IEnumerable<String> ComboBoxIntervallList
        {
            get
            {
                foreach (ComboBoxItem a in SpeicherTimerIntervallItems)
                {
                    yield return a.Text;
                }
            }
        }

        #region COMBOBOX SELECTED ITEM MIN/MAX-INTERVALL

        private int _ComboBoxSelectedIndexMinMaxIntervall;
        /// <summary>
        /// Ignores negative indices, such as -1 from an empty selection, and unchanged values; no
        /// change notification is raised. A real change rebuilds MySpeicher when a timer is
        /// running, which restarts the min/max history.
        /// </summary>
        public int ComboBoxSelectedIndexMinMaxIntervall
        {
            get
            {
                return _ComboBoxSelectedIndexMinMaxIntervall;
            }
            set
            {
                if ((_ComboBoxSelectedIndexMinMaxIntervall != value) && (value >= 0))
                {
                    _ComboBoxSelectedIndexMinMaxIntervall = value;
                    InitMesswertSpeicher();
                }
            }
        }

        #endregion

        #region CHECKBOX LOGGER ENABLE

        private bool _CheckBoxLoggerEnable;
        /// <summary>
        /// Read by UpdateValues on each successful tick to decide whether to append to
        /// LoggerFilename.
        /// </summary>
        public bool CheckBoxLoggerEnable
        {
            get
            {
                return _CheckBoxLoggerEnable;
            }
            set
            {
                _CheckBoxLoggerEnable = value;
                RaisePropertyChanged(() => CheckBoxLoggerEnable);
            }
        }

        #endregion


        #region HEADERPROPERTIES

        /// <summary>
        /// Header texts for the window, set from outside; the setters notify on every assignment.
        /// </summary>
        public string RealTimeWindowHeaderLeft
        {
            get
            {
                return _RealTimeWindowHeaderLeft;
            }
            set
            {
                _RealTimeWindowHeaderLeft = value;
                RaisePropertyChanged(() => RealTimeWindowHeaderLeft);
            }
        }

        public string RealTimeWindowHeaderMiddle
        {
            get
            {
                return _RealTimeWindowHeaderMiddle;
            }
            set
            {
                _RealTimeWindowHeaderMiddle = value;
                RaisePropertyChanged(() => RealTimeWindowHeaderMiddle);
            }
        }

        public string RealTimeWindowHeaderRight
        {
            get
            {
                return _RealTimeWindowHeaderRight;
            }
            set
            {
                _RealTimeWindowHeaderRight = value;
                RaisePropertyChanged(() => RealTimeWindowHeaderRight);
            }
        }

        #endregion

        #region TIMEINTERVALL COMBOBOX

        /// <summary>
        /// Null until SelectedItemTimeIntervall receives a text that matches an entry of
        /// TimerIntervallItems.
        /// </summary>
        private ComboBoxItem _SelectedItemTimeIntervall;

        /// <summary>
        /// Texts of TimerIntervallItems in list order, used as the interval combo's items.
        /// </summary>
        public IEnumerable<String> ItemsSourceTimeIntervall
        {
            get
            {
                foreach (ComboBoxItem a in TimerIntervallItems)
                {
                    yield return a.Text;
                }
            }
        }

        /// <summary>
        /// Getter returns an empty text while nothing is selected. The setter looks for an exact
        /// text match; on a match it stores the item, applies its milliseconds through
        /// TimerMessIntervall and rebuilds MySpeicher. An unknown text keeps the previous
        /// selection, but change notification is still raised so bindings re-read the current text.
        /// </summary>
        public string SelectedItemTimeIntervall
        {
            get
            {
                string ret = "";
                if (_SelectedItemTimeIntervall != null)
                {
                    ret = _SelectedItemTimeIntervall.Text;
                }
                return ret;
            }
            set
            {
                foreach (ComboBoxItem a in TimerIntervallItems)
                {
                    if (a.Text == value)
                    {
                        _SelectedItemTimeIntervall = a;
                        TimerMessIntervall = SelectedItemTimerIntervall_ms;
                        InitMesswertSpeicher();
                    }
                }

                RaisePropertyChanged(() => SelectedItemTimeIntervall);
            }
        }

        /// <summary>
        /// Milliseconds of the selected entry; reading it before any selection dereferences null
        /// and throws, which is why IntervallTimer_Start relies on a prior selection.
        /// </summary>
        public long SelectedItemTimerIntervall_ms
        {
            get
            {
                return _SelectedItemTimeIntervall.Value;
            }
        }

        #endregion

        /// <summary>
        /// Target file for SaveLogger; assigning it only changes the in-memory value and notifies
        /// the view.
        /// </summary>
        public string LoggerFilename
        {
            get
            {
                return _LoggerFilename;
            }
            set
            {
                _LoggerFilename = value;
                RaisePropertyChanged(() => LoggerFilename);
            }
        }

        #region SP STATUS

        /// <summary>
        /// Text and flag for the four switch points, all taken from the first channel on each
        /// successful read; the texts come from the open/closed resource strings.
        /// </summary>
        private string _SP1_StatusText = "";
        private string _SP2_StatusText = "";
        private string _SP3_StatusText = "";
        private string _SP4_StatusText = "";
        private bool _SP1_Status;
        private bool _SP2_Status;
        private bool _SP3_Status;
        private bool _SP4_Status;

        public string SP1_StatusText
        {
            get
            {
                return _SP1_StatusText;
            }
            set
            {
                _SP1_StatusText = value;
                RaisePropertyChanged(() => SP1_StatusText);
            }
        }

        public string SP2_StatusText
        {
            get
            {
                return _SP2_StatusText;
            }
            set
            {
                _SP2_StatusText = value;
                RaisePropertyChanged(() => SP2_StatusText);
            }
        }

        public string SP3_StatusText
        {
            get
            {
                return _SP3_StatusText;
            }
            set
            {
                _SP3_StatusText = value;
                RaisePropertyChanged(() => SP3_StatusText);
            }
        }

        public string SP4_StatusText
        {
            get
            {
                return _SP4_StatusText;
            }
            set
            {
                _SP4_StatusText = value;
                RaisePropertyChanged(() => SP4_StatusText);
            }
        }

        public bool SP1_Status
        {
            get
            {
                return _SP1_Status;
            }
            set
            {
                _SP1_Status = value;
                RaisePropertyChanged(() => SP1_Status);
            }
        }

        public bool SP2_Status
        {
            get
            {
                return _SP2_Status;
            }
            set
            {
                _SP2_Status = value;
                RaisePropertyChanged(() => SP2_Status);
            }
        }

        public bool SP3_Status
        {
            get
            {
                return _SP3_Status;
            }
            set
            {
                _SP3_Status = value;
                RaisePropertyChanged(() => SP3_Status);
            }
        }

        public bool SP4_Status
        {
            get
            {
                return _SP4_Status;
            }
            set
            {
                _SP4_Status = value;
                RaisePropertyChanged(() => SP4_Status);
            }
        }

        #endregion

        #region VIS CHART 

        /// <summary>
        /// Visibility flags for the nine chart series. The six channel flags follow the checkbox
        /// setters; the three output flags are toggled by the AA buttons and seeded by
        /// IntervallTimer_Start.
        /// </summary>
        private bool _VisChart_K1_MW;
        public bool VisChart_K1_MW
        {
            get
            {
                return _VisChart_K1_MW;
            }
            set
            {
                _VisChart_K1_MW = value;
                RaisePropertyChanged(() => VisChart_K1_MW);
            }
        }

        private bool _VisChart_K1_ANZ;
        public bool VisChart_K1_ANZ
        {
            get
            {
                return _VisChart_K1_ANZ;
            }
            set
            {
                _VisChart_K1_ANZ = value;
                RaisePropertyChanged(() => VisChart_K1_ANZ);
            }
        }

        private bool _VisChart_K2_MW;
        public bool VisChart_K2_MW
        {
            get
            {
                return _VisChart_K2_MW;
            }
            set
            {
                _VisChart_K2_MW = value;
                RaisePropertyChanged(() => VisChart_K2_MW);
            }
        }

        private bool _VisChart_K2_ANZ;
        public bool VisChart_K2_ANZ
        {
            get
            {
                return _VisChart_K2_ANZ;
            }
            set
            {
                _VisChart_K2_ANZ = value;
                RaisePropertyChanged(() => VisChart_K2_ANZ);
            }
        }

        private bool _VisChart_K3_MW;
        public bool VisChart_K3_MW
        {
            get
            {
                return _VisChart_K3_MW;
            }
            set
            {
                _VisChart_K3_MW = value;
                RaisePropertyChanged(() => VisChart_K3_MW);
            }
        }

        private bool _VisChart_K3_ANZ;
        public bool VisChart_K3_ANZ
        {
            get
            {
                return _VisChart_K3_ANZ;
            }
            set
            {
                _VisChart_K3_ANZ = value;
                RaisePropertyChanged(() => VisChart_K3_ANZ);
            }
        }

        private bool _VisChart_AA1;
        public bool VisChart_AA1
        {
            get
            {
                return _VisChart_AA1;
            }
            set
            {
                _VisChart_AA1 = value;
                RaisePropertyChanged(() => VisChart_AA1);
            }
        }

        private bool _VisChart_AA2;
        public bool VisChart_AA2
        {
            get
            {
                return _VisChart_AA2;
            }
            set
            {
                _VisChart_AA2 = value;
                RaisePropertyChanged(() => VisChart_AA2);
            }
        }

        private bool _VisChart_AA3;
        public bool VisChart_AA3
        {
            get
            {
                return _VisChart_AA3;
            }
            set
            {
                _VisChart_AA3 = value;
                RaisePropertyChanged(() => VisChart_AA3);
            }
        }

        #endregion

        /// <summary>
        /// Channel enable flags copied from MeasuringValueClass on each successful read; IsK2Enable
        /// and IsK3Enable also decide whether UpdateMinMaxValues refreshes those channels.
        /// </summary>
        private bool _IsK1Enable;

        public bool IsK1Enable
        {
            get
            {
                return _IsK1Enable;
            }

            set
            {
                _IsK1Enable = value;
                RaisePropertyChanged(() => IsK1Enable);
            }
        }

        private bool _IsK2Enable;

        public bool IsK2Enable
        {
            get
            {
                return _IsK2Enable;
            }

            set
            {
                _IsK2Enable = value;
                RaisePropertyChanged(() => IsK2Enable);
            }
        }

        private bool _IsK3Enable;

        public bool IsK3Enable
        {
            get
            {
                return _IsK3Enable;
            }

            set
            {
                _IsK3Enable = value;
                RaisePropertyChanged(() => IsK3Enable);
            }
        }

        /// <summary>
        /// Per-channel flags for the input values, copied from MeasuringValueClass on each
        /// successful read and only exposed for binding.
        /// </summary>
        private bool _IsK1MesswertEnable;

        public bool IsK1MesswertEnable
        {
            get
            {
                return _IsK1MesswertEnable;
            }

            set
            {
                _IsK1MesswertEnable = value;
                RaisePropertyChanged(() => IsK1MesswertEnable);
            }
        }

        private bool _IsK2MesswertEnable;

        public bool IsK2MesswertEnable
        {
            get
            {
                return _IsK2MesswertEnable;
            }

            set
            {
                _IsK2MesswertEnable = value;
                RaisePropertyChanged(() => IsK2MesswertEnable);
            }
        }

        private bool _IsK3MesswertEnable;

        public bool IsK3MesswertEnable
        {
            get
            {
                return _IsK3MesswertEnable;
            }

            set
            {
                _IsK3MesswertEnable = value;
                RaisePropertyChanged(() => IsK3MesswertEnable);
            }
        }

        /// <summary>
        /// Per-channel flags for the display values, copied on each successful read and only
        /// exposed for binding.
        /// </summary>
        private bool _IsK1AnzeigewertEnable;

        public bool IsK1AnzeigewertEnable
        {
            get
            {
                return _IsK1AnzeigewertEnable;
            }

            set
            {
                _IsK1AnzeigewertEnable = value;
                RaisePropertyChanged(() => IsK1AnzeigewertEnable);
            }
        }

        private bool _IsK2AnzeigewertEnable;

        public bool IsK2AnzeigewertEnable
        {
            get
            {
                return _IsK2AnzeigewertEnable;
            }

            set
            {
                _IsK2AnzeigewertEnable = value;
                RaisePropertyChanged(() => IsK2AnzeigewertEnable);
            }
        }

        private bool _IsK3AnzeigewertEnable;

        public bool IsK3AnzeigewertEnable
        {
            get
            {
                return _IsK3AnzeigewertEnable;
            }

            set
            {
                _IsK3AnzeigewertEnable = value;
                RaisePropertyChanged(() => IsK3AnzeigewertEnable);
            }
        }

        /// <summary>
        /// Output enable flags derived from nonzero parameter values in UpdateValues; they gate the
        /// AA min/max readouts and become the initial VisChart_AA* values at the next start.
        /// </summary>
        private bool _IsAA1Enable;

        public bool IsAA1Enable
        {
            get
            {
                return _IsAA1Enable;
            }

            set
            {
                _IsAA1Enable = value;
                RaisePropertyChanged(() => IsAA1Enable);
            }
        }

        private bool _IsAA2Enable;

        public bool IsAA2Enable
        {
            get
            {
                return _IsAA2Enable;
            }

            set
            {
                _IsAA2Enable = value;
                RaisePropertyChanged(() => IsAA2Enable);
            }
        }

        private bool _IsAA3Enable;

        public bool IsAA3Enable
        {
            get
            {
                return _IsAA3Enable;
            }

            set
            {
                _IsAA3Enable = value;
                RaisePropertyChanged(() => IsAA3Enable);
            }
        }

        /// <summary>
        /// Selects the one-second entry each time the Loaded command runs, replacing any earlier
        /// choice. When a timer is running, this also retimes it and restarts the min/max history.
        /// </summary>
        private void OnLoadedAction()
        {
            SelectedItemTimeIntervall = TimerIntervallItems[3].Text;
        }

        // Set Log-File for Logging 
        private void OnButtonLoggerFilenameAction()
        {
            // The dialog is prepared from the current log file name, so a new selection starts
            // where the last file was.
            string fileName = LoggerFilename;

            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // The name is pre-filled only when the file already exists, while the folder below
                // is used whenever it exists, even if the file does not.
                if (File.Exists(fileName))
                {
                    dlg.FileName = Path.GetFileName(fileName);
                }
                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    string _path = Path.GetDirectoryName(fileName);
                    if (Directory.Exists(_path))
                    {
                        dlg.InitialDirectory = _path;
                    }
                }
                // Two filter entries: log files first, then all files; the first entry is the
                // default.
                dlg.Filter = ResStrings.TEXT_DATENLOGGER_DOCUMENT + " (*log)|*.log|" + ResStrings.ALL_FILES + " (*.*)|*.*"; ;
                dlg.Title = ResStrings.TEXT_DATENLOGGER_DOCUMENT_SAVE;

                // ShowDialog returns a nullable bool; only an explicit true accepts the choice, so
                // cancelling keeps both the property and the setting unchanged.
                bool? ret = dlg.ShowDialog();
                if (ret == true)
                {
                    LoggerFilename = dlg.FileName;
                    // Persisting here is the only place the chosen name reaches Settings, so
                    // assigning LoggerFilename elsewhere does not outlive the session.
                    Settings.LoggerFilename = LoggerFilename;
                }
            }
            catch (Exception e)
            {
                // On any exception, for example from Path.GetDirectoryName with an invalid path,
                // the persisted setting is cleared while the in-memory LoggerFilename keeps its
                // value.
                Console.WriteLine("Logger Filename Exception: " + e.Message);
                Settings.LoggerFilename = "";
            }
        }
    }
}
