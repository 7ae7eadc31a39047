/*
 * Polls a measuring device over USB on a DispatcherTimer and turns each reading into bindable
 * state for a live panel, a statistics grid and chart toggles. IntervallTimer_Start stores the
 * device data and USB item and creates the timer. The TimerMessIntervall setter applies the
 * interval and calls InitMesswertSpeicher, which rebuilds the value store and the per-channel,
 * per-type ChartInfoClass grid. Each tick reads values, writes them into that grid through
 * SetChartInfo, adds them to the store, and raises a change on Data2DataGrid_Messwerte, which
 * rebuilds the grid rows. Checkbox, button and axis properties only track what the user shows;
 * SelectedItemTimeIntervall must be set, as OnLoadedAction does, before starting without an
 * explicit interval.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Infragistics.Controls.Charts;
using valviRel.common_lib.Model;
using valviRel.common_lib.Model.RealTimeUserControl;
using valviRel.ea1x_support_lib.Model;
using valviRel.Localisation.Properties;
using valviRel.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Threading;
using static valviRel.common_lib.Model.MesswertSpeicher;
using Settings = valviRel.Application_Settings.Settings;

namespace valviRel.ea1x_support_lib.Content.RealTimeUserControl.ViewModel
{
    /// <summary>
    /// MVVM Light view model whose state lives in private backing fields. Every public setter
    /// raises PropertyChanged so WPF bindings refresh; a few setters also drive the timer, the
    /// stores or other properties.
    /// </summary>
    public class EA1x_RealTimeUserControlViewModel : ViewModelBase
    {
        public const int MAX_CHART_DATA_POINTS = 10000;
        public const int MAX_CHART_LINES = 8;
        /// <summary>
        /// First dimension of MyChartInfo, one slot per channel; UpdateValues and
        /// Data2DataGrid_Messwerte index channels 0 to 3 against it, so a device reporting more
        /// channels than this would index past the array.
        /// </summary>
        private const int MAX_CHANNEL = 4;

        // Anzahl der Messwert-Typen ohne ihre Alias-Namen (MEASUREMENT, DISPLAY)
        private static readonly int MESSWERT_TYP_COUNT = Enum.GetValues(typeof(MESSWERT_TYP)).Cast<int>().Distinct().Count();

        public enum REAL_TIME_STATUS
        {
            DISABLED,
            ONLINE_START,
            ONLINE_PAUSE,
            OFFLINE
        }

        /// <summary>
        /// Choices for the polling interval, Value in milliseconds, for example "0,5" seconds maps
        /// to 500. The list order matters, because OnLoadedAction picks the default by index 3
        /// (1000 ms) and SelectedItemTimeIntervall finds an entry by comparing Text.
        /// </summary>
        public List<ComboBoxItem> TimerIntervallItems = new List<ComboBoxItem>
        {
            new ComboBoxItem(){ Text = "0,1 "+ ResStrings.TEXT_SECOND, Value = 100 },
            new ComboBoxItem(){ Text = "0,2 "+ ResStrings.TEXT_SECOND, Value = 200 },
            new ComboBoxItem(){ Text = "0,5 "+ ResStrings.TEXT_SECOND, Value = 500 },
            new ComboBoxItem(){ Text = "1 "+ ResStrings.TEXT_SECOND, Value = 1 * 1000 },
            new ComboBoxItem(){ Text = "2 "+ ResStrings.TEXT_SECOND, Value = 2 * 1000 },
            new ComboBoxItem(){ Text = "5 "+ ResStrings.TEXT_SECOND, Value = 5 * 1000 },
            new ComboBoxItem(){ Text = "10 "+ ResStrings.TEXT_SECOND, Value = 10 * 1000 },
            new ComboBoxItem(){ Text = "20 "+ ResStrings.TEXT_SECOND, Value = 20 * 1000 },
            new ComboBoxItem(){ Text = "30 "+ ResStrings.TEXT_SECOND, Value = 30 * 1000 },
            new ComboBoxItem(){ Text = "1 "+ ResStrings.TEXT_MINUTE, Value = 60 * 1000 },
            new ComboBoxItem(){ Text = "2 "+ ResStrings.TEXT_MINUTEN, Value = 2* 60 * 1000 },
            new ComboBoxItem(){ Text = "5 "+ ResStrings.TEXT_MINUTEN, Value = 5* 60 * 1000 },
            new ComboBoxItem(){ Text = "10 "+ ResStrings.TEXT_MINUTEN, Value = 10* 60 * 1000 },
            new ComboBoxItem(){ Text = "20 "+ ResStrings.TEXT_MINUTEN, Value = 20* 60 * 1000 },
            new ComboBoxItem(){ Text = "30 "+ ResStrings.TEXT_MINUTEN, Value = 30* 60 * 1000 },
            new ComboBoxItem(){ Text = "60 "+ ResStrings.TEXT_MINUTEN, Value = 60* 60 * 1000 },
        };

        /// <summary>
        /// Choices for the time span the store and chart info cover, Value in seconds.
        /// InitMesswertSpeicher reads the entry at ComboBoxSelectedIndexMinMaxIntervall and
        /// multiplies it by 1000, so "5" minutes becomes 300 * 1000 = 300000 ms.
        /// </summary>
        public List<ComboBoxItem> SpeicherTimerIntervallItems = new List<ComboBoxItem>
        {
            new ComboBoxItem(){ Text = "10 "+ ResStrings.TEXT_SECOND, Value = 10 },
            new ComboBoxItem(){ Text = "20 "+ ResStrings.TEXT_SECOND, Value = 20 },
            new ComboBoxItem(){ Text = "30 "+ ResStrings.TEXT_SECOND, Value = 30 },
            new ComboBoxItem(){ Text = "1 "+ ResStrings.TEXT_MINUTE, Value = 60 },
            new ComboBoxItem(){ Text = "2 "+ ResStrings.TEXT_MINUTEN, Value = 120 },
            new ComboBoxItem(){ Text = "5 "+ ResStrings.TEXT_MINUTEN, Value = 300 },
            new ComboBoxItem(){ Text = "10 "+ ResStrings.TEXT_MINUTEN, Value = 600 },
            new ComboBoxItem(){ Text = "20 "+ ResStrings.TEXT_MINUTEN, Value = 1200 },
            new ComboBoxItem(){ Text = "30 "+ ResStrings.TEXT_MINUTEN, Value = 1800 },
            new ComboBoxItem(){ Text = "60 "+ ResStrings.TEXT_MINUTEN, Value = 3600 },

        };

        // Intervall-Timer
        private DispatcherTimer _IntervallTimer;
        /// <summary>
        /// Value store for the first three channels. It is null until InitMesswertSpeicher runs
        /// with a live timer and is replaced each time that method runs, so earlier samples are
        /// dropped whenever either interval changes.
        /// </summary>
        private MesswertSpeicher MySpeicher;
        /// <summary>
        /// Statistics holders indexed by channel and by MESSWERT_TYP ordinal. A slot is null until
        /// InitMesswertSpeicher fills the whole grid or SetChartInfo creates a single entry on
        /// demand; readers go through GetChartInfo and check for null.
        /// </summary>
        private ChartInfoClass[,] MyChartInfo = new ChartInfoClass[MAX_CHANNEL, MESSWERT_TYP_COUNT];

        /// <summary>
        /// Chart points; assigned a new empty collection only in IntervallTimer_Start, so it is
        /// null before the first start, and DataValues, DataValues_old and TimeCodeItems all
        /// enumerate it.
        /// </summary>
        public ObservableCollection<DataPoint> MyData { get; set; }

        public RelayCommand OnLoadedCommand { get; private set; }
        public RelayCommand OnButtonLoggerFilenameCommand { get; private set; }
        public RelayCommand OnButtonMW1Command { get; private set; }
        public RelayCommand OnButtonMW2Command { get; private set; }
        public RelayCommand OnButtonMW3Command { get; private set; }
        public RelayCommand OnButtonAA1Command { get; private set; }
        public RelayCommand OnButtonAA2Command { get; private set; }
        public RelayCommand OnButtonAA3Command { get; private set; }

        /// <summary>
        /// Wires each command to its private handler. No timer, store or chart info exists yet;
        /// those appear only after IntervallTimer_Start.
        /// </summary>
        public EA1x_RealTimeUserControlViewModel()
        {
            OnLoadedCommand = new RelayCommand(OnLoadedAction);
            OnButtonLoggerFilenameCommand = new RelayCommand(OnButtonLoggerFilenameAction);
            OnButtonMW1Command = new RelayCommand(OnButtonMW1Action);
            OnButtonMW2Command = new RelayCommand(OnButtonMW2Action);
            OnButtonMW3Command = new RelayCommand(OnButtonMW3Action);
            OnButtonAA1Command = new RelayCommand(OnButtonAA1Action);
            OnButtonAA2Command = new RelayCommand(OnButtonAA2Action);
            OnButtonAA3Command = new RelayCommand(OnButtonAA3Action);

            MyChartInfo = new ChartInfoClass[MAX_CHANNEL, MESSWERT_TYP_COUNT];
        }

        /// <summary>
        /// Device parameters read on every tick; set by IntervallTimer_Start, and a null value or
        /// DataValid false makes a tick skip the read.
        /// </summary>
        public Touch_Parameter_DataClass MyEA1xData { get; set; }
        public USBItem MyUSBItem { get; set; }
        /// <summary>
        /// Timer Messintervall in ms
        /// </summary>
        public long TimerMessIntervall
        {
            get { return _TimerMessIntervall; }
            // Besides storing the interval, this setter pushes it to a running timer and rebuilds
            // the stores even if the value did not change, because both the store and the chart
            // info are sized from the polling interval.
            set
            {
                if (this.TimerMessIntervall != value)
                {
                    _TimerMessIntervall = value;
                }

                // Before IntervallTimer_Start there is no timer, so only the field changes; Start
                // assigns this property after creating the timer so the interval reaches it, for
                // example 500 becomes TimeSpan.FromMilliseconds(500).
                if (_IntervallTimer != null)
                {
                    _IntervallTimer.Interval = TimeSpan.FromMilliseconds(this.TimerMessIntervall);
                }

                // Rebuilds the stores for the new interval; this has an effect only once a timer
                // exists, see InitMesswertSpeicher.
                InitMesswertSpeicher();
            }
        }
        /// <summary>
        /// Default of 100 ms, used only until Start or SelectedItemTimeIntervall assigns the
        /// property.
        /// </summary>
        private long _TimerMessIntervall = 100;

        /// <summary>
        /// Creates a fresh MesswertSpeicher and a full grid of ChartInfoClass objects, all built
        /// from the same span and polling interval. With the default index 0 (10 s) and a 1000 ms
        /// interval, each gets 10000 ms and 1000 ms. Because of the timer check, it does nothing
        /// before IntervallTimer_Start or after IntervallTimer_Stop, and any earlier statistics are
        /// discarded.
        /// </summary>
        private void InitMesswertSpeicher()
        {
            if (_IntervallTimer != null)
            {
                // The list holds seconds, so the value is converted to milliseconds in long
                // arithmetic; 3600 s becomes 3600000 ms.
                long speichertime_ms = (long)SpeicherTimerIntervallItems[ComboBoxSelectedIndexMinMaxIntervall].Value * (long)1000;
                long messintervall_ms = this.TimerMessIntervall;
                this.MySpeicher = new MesswertSpeicher(speichertime_ms, messintervall_ms);

                // Fills every channel and every MESSWERT_TYP, including a fourth channel that
                // UpdateValues may never write, so Data2DataGrid_Messwerte finds non-null entries
                // for all four columns.
                for (int i = 0; i < MAX_CHANNEL; i++)
                {
                    for (int j = 0; j < MESSWERT_TYP_COUNT; j++)
                    {
                        // Each entry gets the same span and interval as the store, so grid
                        // statistics cover the same window.
                        MyChartInfo[i, j] = new ChartInfoClass(speichertime_ms, messintervall_ms);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the fields directly, because the Y_Min and Y_Max setters only store a value below
        /// the current minimum or above the current maximum, then raises their notifications.
        /// </summary>
        private void ResetYAxis()
        {
            this._Y_Min1 = 0;
            this._Y_Min2 = 0;
            this._Y_Min3 = 0;
            this._Y_Min4 = 0;
            this._Y_Min5 = 0;
            this._Y_Min6 = 0;
            this._Y_Min7 = 0;
            this._Y_Min8 = 0;
            this._Y_Min9 = 0;

            this._Y_Max1 = 1;
            this._Y_Max2 = 1;
            this._Y_Max3 = 1;
            this._Y_Max4 = 1;
            this._Y_Max5 = 1;
            this._Y_Max6 = 1;
            this._Y_Max7 = 1;
            this._Y_Max8 = 1;
            this._Y_Max9 = 1;

            this.RaisePropertyChanged(() => this.Y_Min1);
            this.RaisePropertyChanged(() => this.Y_Min2);
            this.RaisePropertyChanged(() => this.Y_Min3);
            this.RaisePropertyChanged(() => this.Y_Min4);
            this.RaisePropertyChanged(() => this.Y_Min5);
            this.RaisePropertyChanged(() => this.Y_Min6);
            this.RaisePropertyChanged(() => this.Y_Min7);
            this.RaisePropertyChanged(() => this.Y_Min8);
            this.RaisePropertyChanged(() => this.Y_Min9);
            this.RaisePropertyChanged(() => this.Y_Max1);
            this.RaisePropertyChanged(() => this.Y_Max2);
            this.RaisePropertyChanged(() => this.Y_Max3);
            this.RaisePropertyChanged(() => this.Y_Max4);
            this.RaisePropertyChanged(() => this.Y_Max5);
            this.RaisePropertyChanged(() => this.Y_Max6);
            this.RaisePropertyChanged(() => this.Y_Max7);
            this.RaisePropertyChanged(() => this.Y_Max8);
            this.RaisePropertyChanged(() => this.Y_Max9);
        }

        /// <summary>
        /// Starts polling once; while a timer exists, further calls change nothing, including the
        /// data and usb arguments. Passing -1, the default, takes the interval from
        /// SelectedItemTimerIntervall_ms, which throws if no interval has been selected yet. The
        /// order matters: the timer must exist before TimerMessIntervall is assigned, so that the
        /// interval reaches it and the stores are built before the first tick uses MySpeicher.
        /// </summary>
        public void IntervallTimer_Start(Touch_Parameter_DataClass data, USBItem usb, long timerIntervall_ms = -1)
        {
            // A null timer is the only "stopped" marker; IntervallTimer_Stop resets it to null so
            // a later start rebuilds everything.
            if (_IntervallTimer == null)
            {
                this.MyData = new ObservableCollection<DataPoint>();
                this.ResetYAxis();

                this.MyEA1xData = data;
                this.MyUSBItem = usb;

                // The setter also makes the channel 1 measuring-value series visible through
                // VisChart_K1_MW and raises ButtonMW1Selected.
                this.CheckBoxMW1Enabled = true;

                // Chart visibility for the analog outputs starts from the current IsAA*Enable
                // flags; later the AA buttons toggle it on their own.
                this.VisChart_AA1 = this.IsAA1Enable;
                this.VisChart_AA2 = this.IsAA2Enable;
                this.VisChart_AA3 = this.IsAA3Enable;

                // Created before the interval is assigned, because the TimerMessIntervall setter
                // only configures a timer that already exists.
                _IntervallTimer = new DispatcherTimer();
                // -1 is the marker for "not given"; any other value, including 0, is used as the
                // interval in milliseconds.
                if (timerIntervall_ms != -1)
                {
                    // benutze Timer-Intervall übergeben in der Methode
                    this.TimerMessIntervall = timerIntervall_ms;
                }
                else
                {
                    // benutze Timer-Intervall von Combobox
                    this.TimerMessIntervall = this.SelectedItemTimerIntervall_ms;
                }
                // Ticks are dispatched on the dispatcher thread. When this runs on that thread,
                // the handler attached on the next line is in place before the first tick can
                // fire.
                _IntervallTimer.Start();
                // One handler per timer instance; Stop discards the instance, so handlers do not
                // pile up across restarts.
                _IntervallTimer.Tick += (o, e) =>
                {
                    DoRealTimeIntervallTimer();
                };

                // Runs again after the setter already rebuilt the stores, leaving a fresh
                // MesswertSpeicher and chart info grid for the first tick.
                InitMesswertSpeicher();
                // Lets the grid bind to rows built from the fresh, still empty chart info.
                this.RaisePropertyChanged(() => this.Data2DataGrid_Messwerte);
            }
        }

        /// <summary>
        /// Stopping discards the timer, so the next IntervallTimer_Start builds new chart points,
        /// stores and chart info and takes the data and USB item again.
        /// </summary>
        public void IntervallTimer_Stop()
        {
            if (_IntervallTimer != null)
            {
                _IntervallTimer.Stop();
                // Clearing the field also turns InitMesswertSpeicher into a no-op until the next
                // start.
                _IntervallTimer = null;
            }
        }

        /// <summary>
        /// Unlike Stop, the timer instance, its handler and all statistics are kept;
        /// IntervallTimer_Start does nothing while paused, so only IntervallTimer_Resume continues
        /// polling.
        /// </summary>
        public void IntervallTimer_Pause()
        {
            if (_IntervallTimer != null)
            {
                _IntervallTimer.IsEnabled = false;
            }
        }

        /// <summary>
        /// Setting IsEnabled to true restarts the DispatcherTimer, so the next tick comes one full
        /// interval after resuming.
        /// </summary>
        public void IntervallTimer_Resume()
        {
            if (_IntervallTimer != null)
            {
                _IntervallTimer.IsEnabled = true;
            }
        }

        /// <summary>
        /// Methode wird immer, wenn der Timer-Intervall aufruft
        /// </summary>
        private void DoRealTimeIntervallTimer()
        {
            // Holds the result of ReadMeasuringValues; a true result is the case that updates the
            // values. It starts true so that a tick skipping the read, because of a missing device
            // or invalid data, prints no message.
            bool error_occurred = true;

            // A tick can only reach here through the handler of a live timer, but Stop may have
            // cleared the field.
            if (_IntervallTimer != null)
            {
                // The timer is disabled for the duration of the read and enabled again afterwards.
                // Re-enabling restarts the countdown, so the next tick comes one interval after
                // the read ends, not after it began.
                _IntervallTimer.IsEnabled = false;

                // Reads only when a USB item and device data are present and the data is marked
                // valid; otherwise the grid is still refreshed with the previous values.
                if ((MyUSBItem != null) && (MyEA1xData != null) && (MyEA1xData.DataValid))
                {
                    // A true result feeds the values into the chart info grid and the store; false
                    // leaves all statistics as they were and leads to the console message below.
                    error_occurred = MyEA1xData.ReadMeasuringValues(MyUSBItem.GetDeviceInfo());
                    if (error_occurred)
                    {
                        this.UpdateValues(MyEA1xData.MeasuringValues);
                        this.UpdateLimits(MyEA1xData);

                        // Only channel indexes 0, 1 and 2 go into the store. MySpeicher exists
                        // here because IntervallTimer_Start builds it before the first tick.
                        MySpeicher.Add(MyEA1xData.MeasuringValues.GetMeasuringValue(0), MyEA1xData.MeasuringValues.GetMeasuringValue(1), MyEA1xData.MeasuringValues.GetMeasuringValue(2));

                        this.UpdateMinMaxValues();
                    }
                }

                // Intervall-Timer freigeben
                _IntervallTimer.IsEnabled = true;

                // Wenn Verbindung fehlerhaft, dann (noch) nichts machen
                if (!error_occurred)
                {
                    Console.WriteLine("Messwerte ungültig!");
                }

                // Raised on every tick, including failed reads, so the grid rebuilds its rows from
                // the current chart info each interval.
                this.RaisePropertyChanged(() => this.Data2DataGrid_Messwerte);
            }
        }

        /// <summary>
        /// Writes one text value into the chart info for one channel and value type. If the slot
        /// has not been created yet, it makes a ChartInfoClass(0, 0) on the spot;
        /// InitMesswertSpeicher later replaces it with one sized from the intervals.
        /// </summary>
        private void SetChartInfo(KanalListeClass.KANAL_LISTE kanal, MESSWERT_TYP mw_typ, string str_value)
        {
            // The channel is converted with KanalListeClass.KanalToInt and the type by its enum
            // ordinal; both must fall inside the MyChartInfo dimensions.
            if (MyChartInfo[KanalListeClass.KanalToInt(kanal), (int)mw_typ] == null)
            {
                MyChartInfo[KanalListeClass.KanalToInt(kanal), (int)mw_typ] = new ChartInfoClass(0, 0);
            }

            MyChartInfo[KanalListeClass.KanalToInt(kanal), (int)mw_typ].SetMesswert(kanal, mw_typ, str_value);
        }

        /// <summary>
        /// For each channel the device reports, it stores the input, measurement and display
        /// strings under the matching MESSWERT_TYP. With ChannelCount 3, that is 9 SetChartInfo
        /// calls, and channel 4's slots stay as they were.
        /// </summary>
        private void UpdateValues(MeasuringValueClass meas)
        {
            // ChannelCount must not exceed MAX_CHANNEL, since c indexes the first dimension of
            // MyChartInfo.
            for (int c = 0; c < meas.ChannelCount; c++)
            {
                this.SetChartInfo(KanalListeClass.Int2Kanal(c), MESSWERT_TYP.INPUT, meas.GetMeasuringValue(c).InputValueString);
                this.SetChartInfo(KanalListeClass.Int2Kanal(c), MESSWERT_TYP.MEASUREMENT, meas.GetMeasuringValue(c).MeasuringValueString);
                this.SetChartInfo(KanalListeClass.Int2Kanal(c), MESSWERT_TYP.DISPLAY, meas.GetMeasuringValue(c).OutputValueString);
            }
        }

        private void UpdateMinMaxValues()
        {

        }

        #region MW_MIN_MAX
        /// <summary>
        /// Lowest channel 1 measuring value as a number. The setter always notifies the string
        /// property MinValue_MW_K1, which is what the view shows.
        /// </summary>
        public double MinValueMWDouble_K1
        {
            get { return _MinValueMWDouble_K1; }
            set
            {
                _MinValueMWDouble_K1 = value;
                this.RaisePropertyChanged(() => this.MinValue_MW_K1);
            }
        }
        /// <summary>
        /// double.MaxValue marks "no value yet"; the string form shows empty text until a smaller
        /// value is stored.
        /// </summary>
        private double _MinValueMWDouble_K1 = double.MaxValue;

        /// <summary>
        /// Returns empty text while the sentinel is still stored, otherwise the number formatted by
        /// Converter.DoubleToString with 3, for example after a value of 4.2 has been stored.
        /// </summary>
        public string MinValue_MW_K1
        {
            get
            {
                string ret_val = "";
                double data = _MinValueMWDouble_K1;
                // Exact comparison against the sentinel works because the field is either
                // untouched or holds an assigned value.
                if (!data.Equals(double.MaxValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        /// <summary>
        /// Highest channel 1 measuring value; mirrors the minimum, with double.MinValue as the "no
        /// value yet" marker.
        /// </summary>
        public double MaxValueMWDouble_K1
        {
            get { return _MaxValueMWDouble_K1; }
            set
            {
                _MaxValueMWDouble_K1 = value;
                this.RaisePropertyChanged(() => this.MaxValue_MW_K1);
            }
        }
        /// <summary>
        /// double.MinValue is the sentinel that MaxValue_MW_K1 turns into empty text.
        /// </summary>
        private double _MaxValueMWDouble_K1 = double.MinValue;

        public string MaxValue_MW_K1
        {
            get
            {
                string ret_val = "";
                double data = _MaxValueMWDouble_K1;
                if (!data.Equals(double.MinValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MinValueMWDouble_K2
        {
            get { return _MinValueMWDouble_K2; }
            set
            {
                _MinValueMWDouble_K2 = value;
                this.RaisePropertyChanged(() => this.MinValue_MW_K2);
            }
        }
        private double _MinValueMWDouble_K2 = double.MaxValue;

        public string MinValue_MW_K2
        {
            get
            {
                string ret_val = "";
                double data = _MinValueMWDouble_K2;
                if (!data.Equals(double.MaxValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MaxValueMWDouble_K2
        {
            get { return _MaxValueMWDouble_K2; }
            set
            {
                _MaxValueMWDouble_K2 = value;
                this.RaisePropertyChanged(() => this.MaxValue_MW_K2);
            }
        }
        private double _MaxValueMWDouble_K2 = double.MinValue;

        public string MaxValue_MW_K2
        {
            get
            {
                string ret_val = "";
                double data = _MaxValueMWDouble_K2;
                if (!data.Equals(double.MinValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MinValueMWDouble_K3
        {
            get { return _MinValueMWDouble_K3; }
            set
            {
                _MinValueMWDouble_K3 = value;
                this.RaisePropertyChanged(() => this.MinValue_MW_K3);
            }
        }
        private double _MinValueMWDouble_K3 = double.MaxValue;

        public string MinValue_MW_K3
        {
            get
            {
                string ret_val = "";
                double data = _MinValueMWDouble_K3;
                if (!data.Equals(double.MaxValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MaxValueMWDouble_K3
        {
            get { return _MaxValueMWDouble_K3; }
            set
            {
                _MaxValueMWDouble_K3 = value;
                this.RaisePropertyChanged(() => this.MaxValue_MW_K3);
            }
        }
        private double _MaxValueMWDouble_K3 = double.MinValue;

        public string MaxValue_MW_K3
        {
            get
            {
                string ret_val = "";
                double data = _MaxValueMWDouble_K3;
                if (!data.Equals(double.MinValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }
        #endregion

        #region WIDGET_MIN_MAX
        /// <summary>
        /// Displayed-value minimum and maximum for channels 1 to 3 follow the same sentinel scheme
        /// as the measuring values above: double.MaxValue and double.MinValue mean nothing stored,
        /// and each setter notifies only its string twin.
        /// </summary>
        public double MinValue_ANZ_Double_K1
        {
            get { return _MinValue_ANZ_Double_K1; }
            set
            {
                _MinValue_ANZ_Double_K1 = value;
                this.RaisePropertyChanged(() => this.MinValue_ANZ_K1);
            }
        }
        private double _MinValue_ANZ_Double_K1 = double.MaxValue;

        /// <summary>
        /// Reads through the public property rather than the field, with the same result; empty
        /// text until a real value replaces double.MaxValue.
        /// </summary>
        public string MinValue_ANZ_K1
        {
            get
            {
                string ret_val = "";
                double data = this.MinValue_ANZ_Double_K1;
                if (!data.Equals(double.MaxValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MaxValue_ANZ_Double_K1
        {
            get { return _MaxValue_ANZ_Double_K1; }
            set
            {
                _MaxValue_ANZ_Double_K1 = value;
                this.RaisePropertyChanged(() => this.MaxValue_ANZ_K1);
            }
        }
        private double _MaxValue_ANZ_Double_K1 = double.MinValue;

        public string MaxValue_ANZ_K1
        {
            get
            {
                string ret_val = "";
                double data = this.MaxValue_ANZ_Double_K1;
                if (!data.Equals(double.MinValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MinValue_ANZ_Double_K2
        {
            get { return _MinValue_ANZ_Double_K2; }
            set
            {
                _MinValue_ANZ_Double_K2 = value;
                this.RaisePropertyChanged(() => this.MinValue_ANZ_K2);
            }
        }
        private double _MinValue_ANZ_Double_K2 = double.MaxValue;

        public string MinValue_ANZ_K2
        {
            get
            {
                string ret_val = "";
                double data = this.MinValue_ANZ_Double_K2;
                if (!data.Equals(double.MaxValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MaxValue_ANZ_Double_K2
        {
            get { return _MaxValue_ANZ_Double_K2; }
            set
            {
                _MaxValue_ANZ_Double_K2 = value;
                this.RaisePropertyChanged(() => this.MaxValue_ANZ_K2);
            }
        }
        private double _MaxValue_ANZ_Double_K2 = double.MinValue;

        public string MaxValue_ANZ_K2
        {
            get
            {
                string ret_val = "";
                double data = this.MaxValue_ANZ_Double_K2;
                if (!data.Equals(double.MinValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MinValue_ANZ_Double_K3
        {
            get { return _MinValue_ANZ_Double_K3; }
            set
            {
                _MinValue_ANZ_Double_K3 = value;
                this.RaisePropertyChanged(() => this.MinValue_ANZ_K3);
            }
        }
        private double _MinValue_ANZ_Double_K3 = double.MaxValue;

        public string MinValue_ANZ_K3
        {
            get
            {
                string ret_val = "";
                double data = this.MinValue_ANZ_Double_K3;
                if (!data.Equals(double.MaxValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MaxValue_ANZ_Double_K3
        {
            get { return _MaxValue_ANZ_Double_K3; }
            set
            {
                _MaxValue_ANZ_Double_K3 = value;
                this.RaisePropertyChanged(() => this.MaxValue_ANZ_K3);
            }
        }
        private double _MaxValue_ANZ_Double_K3 = double.MinValue;

        public string MaxValue_ANZ_K3
        {
            get
            {
                string ret_val = "";
                double data = this.MaxValue_ANZ_Double_K3;
                if (!data.Equals(double.MinValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }
        #endregion

        #region AA_MIN_MAX
        /// <summary>
        /// Minimum and maximum for analog outputs 1 to 3 use the same sentinel and string-twin
        /// pattern as the channel statistics.
        /// </summary>
        public double MinValueAA1Double
        {
            get { return _MinValueAA1Double; }
            set
            {
                _MinValueAA1Double = value;
                this.RaisePropertyChanged(() => this.MinValue_AA1);
            }
        }
        private double _MinValueAA1Double = double.MaxValue;

        /// <summary>
        /// Empty text until MinValueAA1Double is set to something other than double.MaxValue.
        /// </summary>
        public string MinValue_AA1
        {
            get
            {
                string ret_val = "";
                double data = this.MinValueAA1Double;
                if (!data.Equals(double.MaxValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MaxValueAA1Double
        {
            get { return _MaxValueAA1Double; }
            set
            {
                _MaxValueAA1Double = value;
                this.RaisePropertyChanged(() => this.MaxValue_AA1);
            }
        }
        private double _MaxValueAA1Double = double.MinValue;

        public string MaxValue_AA1
        {
            get
            {
                string ret_val = "";
                double data = this.MaxValueAA1Double;
                if (!data.Equals(double.MinValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MinValueAA2Double
        {
            get { return _MinValueAA2Double; }
            set
            {
                _MinValueAA2Double = value;
                this.RaisePropertyChanged(() => this.MinValue_AA2);
            }
        }
        private double _MinValueAA2Double = double.MaxValue;

        public string MinValue_AA2
        {
            get
            {
                string ret_val = "";
                double data = this.MinValueAA2Double;
                if (!data.Equals(double.MaxValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MaxValueAA2Double
        {
            get { return _MaxValueAA2Double; }
            set
            {
                _MaxValueAA2Double = value;
                this.RaisePropertyChanged(() => this.MaxValue_AA2);
            }
        }
        private double _MaxValueAA2Double = double.MinValue;

        public string MaxValue_AA2
        {
            get
            {
                string ret_val = "";
                double data = this.MaxValueAA2Double;
                if (!data.Equals(double.MinValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MinValueAA3Double
        {
            get { return _MinValueAA3Double; }
            set
            {
                _MinValueAA3Double = value;
                this.RaisePropertyChanged(() => this.MinValue_AA3);
            }
        }
        private double _MinValueAA3Double = double.MaxValue;

        public string MinValue_AA3
        {
            get
            {
                string ret_val = "";
                double data = this.MinValueAA3Double;
                if (!data.Equals(double.MaxValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }

        public double MaxValueAA3Double
        {
            get { return _MaxValueAA3Double; }
            set
            {
                _MaxValueAA3Double = value;
                this.RaisePropertyChanged(() => this.MaxValue_AA3);
            }
        }
        private double _MaxValueAA3Double = double.MinValue;

        public string MaxValue_AA3
        {
            get
            {
                string ret_val = "";
                double data = this.MaxValueAA3Double;
                if (!data.Equals(double.MinValue))
                {
                    ret_val = Converter.DoubleToString(data, 3);
                }
                return ret_val;
            }
        }
        #endregion

        #region BUTTON_CHECKBOX
        /// <summary>
        /// A channel button counts as selected when either of its two series, measuring value or
        /// displayed value, is switched on. The checkbox setters raise this property's change
        /// because it has no setter of its own.
        /// </summary>
        public bool ButtonMW1Selected
        {
            get
            {
                // Reads the fields directly; both are false at construction, so the buttons start
                // unselected, except channel 1 after IntervallTimer_Start enables
                // CheckBoxMW1Enabled.
                return (_CheckBoxMW1Enabled || _CheckBoxANZ1Enabled);
            }
        }

        public bool ButtonMW2Selected
        {
            get
            {
                return (_CheckBoxMW2Enabled || _CheckBoxANZ2Enabled);
            }
        }

        public bool ButtonMW3Selected
        {
            get
            {
                return (_CheckBoxMW3Enabled || _CheckBoxANZ3Enabled);
            }
        }

        private bool _ButtonMW1Selected;
        private bool _ButtonMW2Selected;
        private bool _ButtonMW3Selected;

        /// <summary>
        /// Toggles both channel 1 series together. If either is on, both are switched off; only
        /// when both are off are both switched on. For example, measuring value on and displayed
        /// value off gives Selected true, so a click clears both.
        /// </summary>
        private void OnButtonMW1Action()
        {
            // Each checkbox setter also updates its VisChart flag, so the chart follows this
            // toggle without further code.
            if (!this.ButtonMW1Selected)
            {
                this.CheckBoxMW1Enabled = true;
                this.CheckBoxANZ1Enabled = true;
            }
            else
            {
                this.CheckBoxMW1Enabled = false;
                this.CheckBoxANZ1Enabled = false;
            }
        }

        private void OnButtonMW2Action()
        {
            if (!this.ButtonMW2Selected)
            {
                this.CheckBoxMW2Enabled = true;
                this.CheckBoxANZ2Enabled = true;
            }
            else
            {
                this.CheckBoxMW2Enabled = false;
                this.CheckBoxANZ2Enabled = false;
            }
        }

        private void OnButtonMW3Action()
        {
            if (!this.ButtonMW3Selected)
            {
                this.CheckBoxMW3Enabled = true;
                this.CheckBoxANZ3Enabled = true;
            }
            else
            {
                this.CheckBoxMW3Enabled = false;
                this.CheckBoxANZ3Enabled = false;
            }
        }

        /// <summary>
        /// Flips the chart visibility of analog output 1, independently of IsAA1Enable, which only
        /// seeds it at start.
        /// </summary>
        private void OnButtonAA1Action()
        {
            if (!this.VisChart_AA1)
            {
                this.VisChart_AA1 = true;
            }
            else
            {
                this.VisChart_AA1 = false;
            }
        }

        private void OnButtonAA2Action()
        {
            if (!this.VisChart_AA2)
            {
                this.VisChart_AA2 = true;
            }
            else
            {
                this.VisChart_AA2 = false;
            }
        }

        private void OnButtonAA3Action()
        {
            if (!this.VisChart_AA3)
            {
                this.VisChart_AA3 = true;
            }
            else
            {
                this.VisChart_AA3 = false;
            }
        }
        #endregion

        #region KANAL_CHECKBOX
        /// <summary>
        /// Besides storing the flag, this setter notifies the combined ButtonMW1Selected state and
        /// copies the flag into VisChart_K1_MW. The checkbox and the chart series therefore always
        /// match after any write.
        /// </summary>
        public bool CheckBoxMW1Enabled
        {
            get { return _CheckBoxMW1Enabled; }
            set
            {
                _CheckBoxMW1Enabled = value;
                this.RaisePropertyChanged(() => this.CheckBoxMW1Enabled);
                this.RaisePropertyChanged(() => this.ButtonMW1Selected);
                // Direct copy: turning the checkbox off hides the channel 1 measuring-value
                // series.
                this.VisChart_K1_MW = value;
            }
        }
        private bool _CheckBoxMW1Enabled;

        public bool CheckBoxANZ1Enabled
        {
            get { return _CheckBoxANZ1Enabled; }
            set
            {
                _CheckBoxANZ1Enabled = value;
                this.RaisePropertyChanged(() => this.CheckBoxANZ1Enabled);
                this.RaisePropertyChanged(() => this.ButtonMW1Selected);
                this.VisChart_K1_ANZ = value;
            }
        }
        private bool _CheckBoxANZ1Enabled;

        public bool CheckBoxMW2Enabled
        {
            get { return _CheckBoxMW2Enabled; }
            set
            {
                _CheckBoxMW2Enabled = value;
                this.RaisePropertyChanged(() => this.CheckBoxMW2Enabled);
                this.RaisePropertyChanged(() => this.ButtonMW2Selected);
                this.VisChart_K2_MW = value;
            }
        }
        private bool _CheckBoxMW2Enabled;

        public bool CheckBoxANZ2Enabled
        {
            get { return _CheckBoxANZ2Enabled; }
            set
            {
                _CheckBoxANZ2Enabled = value;
                this.RaisePropertyChanged(() => this.CheckBoxANZ2Enabled);
                this.RaisePropertyChanged(() => this.ButtonMW2Selected);
                this.VisChart_K2_ANZ = value;
            }
        }
        private bool _CheckBoxANZ2Enabled;

        public bool CheckBoxMW3Enabled
        {
            get { return _CheckBoxMW3Enabled; }
            set
            {
                _CheckBoxMW3Enabled = value;
                this.RaisePropertyChanged(() => this.CheckBoxMW3Enabled);
                this.RaisePropertyChanged(() => this.ButtonMW3Selected);
                this.VisChart_K3_MW = value;
            }
        }
        private bool _CheckBoxMW3Enabled;

        public bool CheckBoxANZ3Enabled
        {
            get { return _CheckBoxANZ3Enabled; }
            set
            {
                _CheckBoxANZ3Enabled = value;
                this.RaisePropertyChanged(() => this.CheckBoxANZ3Enabled);
                this.RaisePropertyChanged(() => this.ButtonMW3Selected);
                this.VisChart_K3_ANZ = value;
            }
        }
        private bool _CheckBoxANZ3Enabled;
        #endregion

        private bool SaveLogger(string filename, DataPoint dp, MeasuringValue m1)
        {
            bool error = false;

            try
            {
                if (!File.Exists(filename))
                {
                    string header = ResStrings.RT_TEXT_LOGGER_HEADER;
                }

                FileStream o = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Write);
                o.Seek(0, SeekOrigin.End);

                using (StreamWriter w = new StreamWriter(o, Encoding.Default))
                {
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                error = false;
            }

            return error;
        }

        /// <summary>
        /// Maps an analog output type code, given as text, to chart limits. "0" and "1" give 0 to
        /// 12, "2" gives 0 to 6, "3" and "4" give 0 to 22, and any other text, including null,
        /// keeps the preset 0 to 10.
        /// </summary>
        private void SetAALimit(string aa_typ, out double minLimit, out double maxLimit)
        {
            minLimit = 0F;
            maxLimit = 10F;

            // A switch on a null string matches no case, so null falls through to the defaults set
            // above.
            switch (aa_typ)
            {
                case "0":
                case "1":
                    minLimit = 0F;
                    maxLimit = 12F;
                    break;
                case "2":
                    minLimit = 0;
                    maxLimit = 6;
                    break;
                case "3":
                    minLimit = 0F;
                    maxLimit = 22F;
                    break;
                case "4":
                    minLimit = 0F;
                    maxLimit = 22F;
                    break;
            }

        }

        private void UpdateLimits(DataPoint dp)
        {
        }

        private void UpdateLimits(Touch_Parameter_DataClass myData)
        {
        }

        #region Y_AXIS
        /// <summary>
        /// Current value texts for the three channels and the three analog outputs; each setter
        /// stores the text and notifies its own name only.
        /// </summary>
        public string K1_DP_Value
        {
            get { return _K1_DP_Value; }
            set
            {
                _K1_DP_Value = value;
                this.RaisePropertyChanged(() => this.K1_DP_Value);
            }
        }
        private string _K1_DP_Value = "";

        public string K1_ANZ_Value
        {
            get { return _K1_ANZ_Value; }
            set
            {
                _K1_ANZ_Value = value;
                this.RaisePropertyChanged(() => this.K1_ANZ_Value);
            }
        }
        private string _K1_ANZ_Value = "";

        public string K2_DP_Value
        {
            get { return _K2_DP_Value; }
            set
            {
                _K2_DP_Value = value;
                this.RaisePropertyChanged(() => this.K2_DP_Value);
            }
        }
        private string _K2_DP_Value = "";

        public string K2_ANZ_Value
        {
            get { return _K2_ANZ_Value; }
            set
            {
                _K2_ANZ_Value = value;
                this.RaisePropertyChanged(() => this.K2_ANZ_Value);
            }
        }
        private string _K2_ANZ_Value = "";

        public string K3_DP_Value
        {
            get { return _K3_DP_Value; }
            set
            {
                _K3_DP_Value = value;
                this.RaisePropertyChanged(() => this.K3_DP_Value);
            }
        }
        private string _K3_DP_Value = "";

        public string K3_ANZ_Value
        {
            get { return _K3_ANZ_Value; }
            set
            {
                _K3_ANZ_Value = value;
                this.RaisePropertyChanged(() => this.K3_ANZ_Value);
            }
        }
        private string _K3_ANZ_Value = "";

        public string Analogausgang1_Value
        {
            get { return _Analogausgang1_Value; }
            set
            {
                _Analogausgang1_Value = value;
                this.RaisePropertyChanged(() => this.Analogausgang1_Value);
            }
        }
        private string _Analogausgang1_Value = "";

        public string Analogausgang2_Value
        {
            get { return _Analogausgang2_Value; }
            set
            {
                _Analogausgang2_Value = value;
                this.RaisePropertyChanged(() => this.Analogausgang2_Value);
            }
        }
        private string _Analogausgang2_Value = "";

        public string Analogausgang3_Value
        {
            get { return _Analogausgang3_Value; }
            set
            {
                _Analogausgang3_Value = value;
                this.RaisePropertyChanged(() => this.Analogausgang3_Value);
            }
        }
        private string _Analogausgang3_Value = "";

        /// <summary>
        /// Y axis minimum that only moves down. A value at or above the current minimum is ignored
        /// without notification, so over a run the axis range can only widen. For example, with a
        /// minimum of 0, setting -2.5 stores it, and then setting -1 changes nothing.
        /// </summary>
        public double Y_Min1
        {
            get { return _Y_Min1; }
            set
            {
                // A strict comparison, so an equal value raises no notification; NaN compares
                // false and is never stored.
                if ((value < _Y_Min1))
                {
                    _Y_Min1 = value;
                    this.RaisePropertyChanged(() => this.Y_Min1);
                }
            }
        }
        public double Y_Min2
        {
            get { return _Y_Min2; }
            set
            {
                if ((value < _Y_Min2))
                {
                    _Y_Min2 = value;
                    this.RaisePropertyChanged(() => this.Y_Min2);
                }
            }
        }
        public double Y_Min3
        {
            get { return _Y_Min3; }
            set
            {
                if ((value < _Y_Min3))
                {
                    _Y_Min3 = value;
                    this.RaisePropertyChanged(() => this.Y_Min3);
                }
            }
        }
        public double Y_Min4
        {
            get { return _Y_Min4; }
            set
            {
                if ((value < _Y_Min4))
                {
                    _Y_Min4 = value;
                    this.RaisePropertyChanged(() => this.Y_Min4);
                }
            }
        }
        public double Y_Min5
        {
            get { return _Y_Min5; }
            set
            {
                if ((value < _Y_Min5))
                {
                    _Y_Min5 = value;
                    this.RaisePropertyChanged(() => this.Y_Min5);
                }
            }
        }
        public double Y_Min6
        {
            get { return _Y_Min6; }
            set
            {
                if ((value < _Y_Min6))
                {
                    _Y_Min6 = value;
                    this.RaisePropertyChanged(() => this.Y_Min6);
                }
            }
        }
        public double Y_Min7
        {
            get { return _Y_Min7; }
            set
            {
                if ((value < _Y_Min7))
                {
                    _Y_Min7 = value;
                    this.RaisePropertyChanged(() => this.Y_Min7);
                }
            }
        }
        public double Y_Min8
        {
            get { return _Y_Min8; }
            set
            {
                if ((value < _Y_Min8))
                {
                    _Y_Min8 = value;
                    this.RaisePropertyChanged(() => this.Y_Min8);
                }
            }
        }
        public double Y_Min9
        {
            get { return _Y_Min9; }
            set
            {
                if ((value < _Y_Min9))
                {
                    _Y_Min9 = value;
                    this.RaisePropertyChanged(() => this.Y_Min9);
                }
            }
        }
        /// <summary>
        /// Y axis maximum that only moves up, mirroring the minimum. With a maximum of 1, setting
        /// 0.5 is ignored and setting 3.2 is stored and notified.
        /// </summary>
        public double Y_Max1
        {
            get { return _Y_Max1; }
            set
            {
                // Strictly greater only; equal values and NaN are ignored.
                if ((value > _Y_Max1))
                {
                    _Y_Max1 = value;
                    this.RaisePropertyChanged(() => this.Y_Max1);
                }
            }
        }
        public double Y_Max2
        {
            get { return _Y_Max2; }
            set
            {
                if ((value > _Y_Max2))
                {
                    _Y_Max2 = value;
                    this.RaisePropertyChanged(() => this.Y_Max2);
                }
            }
        }
        public double Y_Max3
        {
            get { return _Y_Max3; }
            set
            {
                if ((value > _Y_Max3))
                {
                    _Y_Max3 = value;
                    this.RaisePropertyChanged(() => this.Y_Max3);
                }
            }
        }
        public double Y_Max4
        {
            get { return _Y_Max4; }
            set
            {
                if ((value > _Y_Max4))
                {
                    _Y_Max4 = value;
                    this.RaisePropertyChanged(() => this.Y_Max4);
                }
            }
        }
        public double Y_Max5
        {
            get { return _Y_Max5; }
            set
            {
                if ((value > _Y_Max5))
                {
                    _Y_Max5 = value;
                    this.RaisePropertyChanged(() => this.Y_Max5);
                }
            }
        }
        public double Y_Max6
        {
            get { return _Y_Max6; }
            set
            {
                if ((value > _Y_Max6))
                {
                    _Y_Max6 = value;
                    this.RaisePropertyChanged(() => this.Y_Max6);
                }
            }
        }
        public double Y_Max7
        {
            get { return _Y_Max7; }
            set
            {
                if ((value > _Y_Max7))
                {
                    _Y_Max7 = value;
                    this.RaisePropertyChanged(() => this.Y_Max7);
                }
            }
        }
        public double Y_Max8
        {
            get { return _Y_Max8; }
            set
            {
                if ((value > _Y_Max8))
                {
                    _Y_Max8 = value;
                    this.RaisePropertyChanged(() => this.Y_Max8);
                }
            }
        }
        public double Y_Max9
        {
            get { return _Y_Max9; }
            set
            {
                if ((value > _Y_Max9))
                {
                    _Y_Max9 = value;
                    this.RaisePropertyChanged(() => this.Y_Max9);
                }
            }
        }

        /// <summary>
        /// Starting lower bounds, so each axis begins at 0 until a setter receives a negative
        /// value.
        /// </summary>
        private double _Y_Min1 = 0.0;
        private double _Y_Min2 = 0.0;
        private double _Y_Min3 = 0.0;
        private double _Y_Min4 = 0.0;
        private double _Y_Min5 = 0.0;
        private double _Y_Min6 = 0.0;
        private double _Y_Min7 = 0.0;
        private double _Y_Min8 = 0.0;
        private double _Y_Min9 = 0.0;

        /// <summary>
        /// Starting upper bounds, so each axis spans at least 0 to 1.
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
        #endregion

        /// <summary>
        /// Each read builds a new Legend object with the localized channel 1 name; bindings that
        /// read it twice get two different instances.
        /// </summary>
        public Legend Legend_K1_DP
        {
            get { return new Legend() { Name = ResStrings.TEXT_K1_DP }; }
        }

        /// <summary>
        /// Returns a copy of MyData on every read, so the binding holds a snapshot. Points added to
        /// MyData later appear only after a PropertyChanged for DataValues, and reading before
        /// IntervallTimer_Start fails because MyData is still null.
        /// </summary>
        public ObservableCollection<DataPoint> DataValues
        {
            get
            {
                return new ObservableCollection<DataPoint>(MyData);
                
            }
        }

        /// <summary>
        /// Lazy enumeration over MyData itself, not a copy; changing MyData while a consumer
        /// iterates throws the usual collection-modified exception.
        /// </summary>
        public IEnumerable<DataPoint> DataValues_old
        {
            get 
            {
                foreach (var d in MyData)
                {
                    yield return d;
                }
            }
        }

        /// <summary>
        /// Lazily yields the TimeCode of each chart point in collection order.
        /// </summary>
        public IEnumerable<DateTime> TimeCodeItems
        {
            get
            {
                foreach (DataPoint d in MyData)
                {
                    yield return d.TimeCode;
                }
            }
        }

        /// <summary>
        /// Texts of SpeicherTimerIntervallItems in list order, so a combo box index taken from this
        /// list matches the index ComboBoxSelectedIndexMinMaxIntervall uses.
        /// </summary>
        public IEnumerable<String> ComboBoxIntervallList
        {
            get
            {
                foreach (var d in SpeicherTimerIntervallItems)
                {
                    yield return d.Text;
                }
            } 
        }

        /// <summary>
        /// Index into SpeicherTimerIntervallItems that selects the statistics span. A changed
        /// index of 0 or more is stored and rebuilds the stores right away. The field starts at 0, the
        /// 10 second entry, and no notification is raised here.
        /// </summary>
        public int ComboBoxSelectedIndexMinMaxIntervall
        {
            get
            {
                return _ComboBoxSelectedIndexMinMaxIntervall;
            }
            set
            {
                // An index past the list end is stored as given; InitMesswertSpeicher then fails
                // when it reads that entry while a timer exists.
                if ((_ComboBoxSelectedIndexMinMaxIntervall != value) && (value >= 0))
                {
                    _ComboBoxSelectedIndexMinMaxIntervall = value;

                    InitMesswertSpeicher();
                }
            }
        }
        private int _ComboBoxSelectedIndexMinMaxIntervall;

        /// <summary>
        /// Plain flag for the logging checkbox; nothing in this class reads it while polling.
        /// </summary>
        public bool CheckBoxLoggerEnable
        {
            get { return _CheckBoxLoggerEnable; }
            set
            {
                _CheckBoxLoggerEnable = value;
                this.RaisePropertyChanged(() => this.CheckBoxLoggerEnable);
            }
        }
        private bool _CheckBoxLoggerEnable = false;

        /// <summary>
        /// Header texts for the window, each notifying its own name.
        /// </summary>
        public string RealTimeWindowHeaderLeft
        {
            get { return _RealTimeWindowHeaderLeft; }
            set
            {
                _RealTimeWindowHeaderLeft = value;
                this.RaisePropertyChanged(() => this.RealTimeWindowHeaderLeft);
            }
        }
        private string _RealTimeWindowHeaderLeft = "";

        public string RealTimeWindowHeaderMiddle
        {
            get { return _RealTimeWindowHeaderMiddle; }
            set
            {
                _RealTimeWindowHeaderMiddle = value;
                this.RaisePropertyChanged(() => this.RealTimeWindowHeaderMiddle);
            }
        }
        private string _RealTimeWindowHeaderMiddle = "";

        public string RealTimeWindowHeaderRight
        {
            get { return _RealTimeWindowHeaderRight; }
            set
            {
                _RealTimeWindowHeaderRight = value;
                this.RaisePropertyChanged(() => this.RealTimeWindowHeaderRight);
            }
        }
        private string _RealTimeWindowHeaderRight = "";

        /// <summary>
        /// Texts of TimerIntervallItems in list order; the selected text comes back through
        /// SelectedItemTimeIntervall.
        /// </summary>
        public IEnumerable<string> ItemsSourceTimeIntervall
        {
            get
            {
                foreach (ComboBoxItem d in TimerIntervallItems)
                {
                    yield return d.Text;
                }
            }
        }


        /// <summary>
        /// The selection is exchanged as text, not as an index or value. The getter returns empty
        /// text until something matches.
        /// </summary>
        public string SelectedItemTimeIntervall
        {
            get
            {
                string t = "";
                // _SelectedItemTimeIntervall stays null until a known text is assigned, for
                // example by OnLoadedAction.
                if (_SelectedItemTimeIntervall != null)
                {
                    t = _SelectedItemTimeIntervall.Text;
                }
                return t;
            }
            set
            {
                // Matches by exact text. An unknown text leaves the previous selection and
                // interval in place, but the notification below is still raised. If two entries
                // shared a text, the last one would win.
                foreach (ComboBoxItem d in TimerIntervallItems)
                {
                    if (d.Text == value)
                    {
                        _SelectedItemTimeIntervall = d;

                        // Pushes the new milliseconds to the timer and rebuilds the stores through
                        // the TimerMessIntervall setter; the next line rebuilds them once more.
                        this.TimerMessIntervall = SelectedItemTimerIntervall_ms;
                        InitMesswertSpeicher();
                    }
                }
                // Raised even when nothing matched, so the combo box rereads the still current
                // selection.
                this.RaisePropertyChanged(() => this.SelectedItemTimeIntervall);
            }
        }
        private ComboBoxItem _SelectedItemTimeIntervall = null;

        // in Millisekunden
        public long SelectedItemTimerIntervall_ms
        {
            // Milliseconds of the selected entry, for example 1000 for the fourth entry. It throws
            // a NullReferenceException while nothing is selected, which IntervallTimer_Start hits
            // if called with -1 before OnLoadedAction.
            get
            {
                return _SelectedItemTimeIntervall.Value;
            }
        }

        // Logger
        private string _LoggerFilename = Settings.LoggerFilename;
        /// <summary>
        /// Path of the log file, initially read from Application_Settings when the view model is
        /// constructed. OnButtonLoggerFilenameAction writes a new choice to both this property and
        /// the settings.
        /// </summary>
        public string LoggerFilename
        {
            get { return _LoggerFilename; }
            set
            {
                _LoggerFilename = value;
                this.RaisePropertyChanged(() => this.LoggerFilename);
            }
        }


        #region SW_STATUS
        /// <summary>
        /// Status texts and flags for the four SP outputs; each setter stores and notifies its own
        /// name only.
        /// </summary>
        public string SP1_StatusText
        {
            get { return _SP1_StatusText; }
            set
            {
                _SP1_StatusText = value;
                this.RaisePropertyChanged(() => this.SP1_StatusText);
            }
        }
        private string _SP1_StatusText = "";

        public string SP2_StatusText
        {
            get { return _SP2_StatusText; }
            set
            {
                _SP2_StatusText = value;
                this.RaisePropertyChanged(() => this.SP2_StatusText);
            }
        }
        private string _SP2_StatusText = "";

        public string SP3_StatusText
        {
            get { return _SP3_StatusText; }
            set
            {
                _SP3_StatusText = value;
                this.RaisePropertyChanged(() => this.SP3_StatusText);
            }
        }
        private string _SP3_StatusText = "";

        public string SP4_StatusText
        {
            get { return _SP4_StatusText; }
            set
            {
                _SP4_StatusText = value;
                this.RaisePropertyChanged(() => this.SP4_StatusText);
            }
        }
        private string _SP4_StatusText = "";

        public bool SP1_Status
        {
            get { return _SP1_Status; }
            set
            {
                _SP1_Status = value;
                this.RaisePropertyChanged(() => this.SP1_Status);
            }
        }
        private bool _SP1_Status = false;

        public bool SP2_Status
        {
            get { return _SP2_Status; }
            set
            {
                _SP2_Status = value;
                this.RaisePropertyChanged(() => this.SP2_Status);
            }
        }
        private bool _SP2_Status = false;

        public bool SP3_Status
        {
            get { return _SP3_Status; }
            set
            {
                _SP3_Status = value;
                this.RaisePropertyChanged(() => this.SP3_Status);
            }
        }
        private bool _SP3_Status = false;

        public bool SP4_Status
        {
            get { return _SP4_Status; }
            set
            {
                _SP4_Status = value;
                this.RaisePropertyChanged(() => this.SP4_Status);
            }
        }
        private bool _SP4_Status = false;
        #endregion

        #region CHART_VISIB
        /// <summary>
        /// Chart series visibility. The channel flags are driven by the matching CheckBox setters,
        /// the AA flags by IntervallTimer_Start and the AA buttons.
        /// </summary>
        public bool VisChart_K1_MW
        {
            get { return _VisChart_K1_MW; }
            set
            {
                _VisChart_K1_MW = value;
                this.RaisePropertyChanged(() => this.VisChart_K1_MW);
            }
        }
        private bool _VisChart_K1_MW;

        public bool VisChart_K1_ANZ
        {
            get { return _VisChart_K1_ANZ; }
            set
            {
                _VisChart_K1_ANZ = value;
                this.RaisePropertyChanged(() => this.VisChart_K1_ANZ);
            }
        }
        private bool _VisChart_K1_ANZ;

        public bool VisChart_K2_MW
        {
            get { return _VisChart_K2_MW; }
            set
            {
                _VisChart_K2_MW = value;
                this.RaisePropertyChanged(() => this.VisChart_K2_MW);
            }
        }
        private bool _VisChart_K2_MW;

        public bool VisChart_K2_ANZ
        {
            get { return _VisChart_K2_ANZ; }
            set
            {
                _VisChart_K2_ANZ = value;
                this.RaisePropertyChanged(() => this.VisChart_K2_ANZ);
            }
        }
        private bool _VisChart_K2_ANZ;

        public bool VisChart_K3_MW
        {
            get { return _VisChart_K3_MW; }
            set
            {
                _VisChart_K3_MW = value;
                this.RaisePropertyChanged(() => this.VisChart_K3_MW);
            }
        }
        private bool _VisChart_K3_MW;

        public bool VisChart_K3_ANZ
        {
            get { return _VisChart_K3_ANZ; }
            set
            {
                _VisChart_K3_ANZ = value;
                this.RaisePropertyChanged(() => this.VisChart_K3_ANZ);
            }
        }
        private bool _VisChart_K3_ANZ;

        public bool VisChart_AA1
        {
            get { return _VisChart_AA1; }
            set
            {
                _VisChart_AA1 = value;
                this.RaisePropertyChanged(() => this.VisChart_AA1);
            }
        }
        private bool _VisChart_AA1;

        public bool VisChart_AA2
        {
            get { return _VisChart_AA2; }
            set
            {
                _VisChart_AA2 = value;
                this.RaisePropertyChanged(() => this.VisChart_AA2);
            }
        }
        private bool _VisChart_AA2;

        public bool VisChart_AA3
        {
            get { return _VisChart_AA3; }
            set
            {
                _VisChart_AA3 = value;
                this.RaisePropertyChanged(() => this.VisChart_AA3);
            }
        }
        private bool _VisChart_AA3;
        #endregion

        #region bool_visible_kanal
        /// <summary>
        /// Channel availability flags set from outside; this class does not read them.
        /// </summary>
        public bool IsK1Enable
        {
            get { return _IsK1Enable; }
            set
            {
                _IsK1Enable = value;
                this.RaisePropertyChanged(() => this.IsK1Enable);
            }
        }
        private bool _IsK1Enable = false;

        public bool IsK2Enable
        {
            get { return _IsK2Enable; }
            set
            {
                _IsK2Enable = value;
                this.RaisePropertyChanged(() => this.IsK2Enable);
            }
        }
        private bool _IsK2Enable = false;

        public bool IsK3Enable
        {
            get { return _IsK3Enable; }
            set
            {
                _IsK3Enable = value;
                this.RaisePropertyChanged(() => this.IsK3Enable);
            }
        }
        private bool _IsK3Enable = false;
        #endregion

        #region bool_kanal_messwert
        /// <summary>
        /// Flags for the measuring-value series per channel, set from outside and not read here.
        /// </summary>
        public bool IsK1MesswertEnable
        {
            get { return _IsK1MesswertEnable; }
            set
            {
                _IsK1MesswertEnable = value;
                this.RaisePropertyChanged(() => this.IsK1MesswertEnable);
            }
        }
        private bool _IsK1MesswertEnable = false;

        public bool IsK2MesswertEnable
        {
            get { return _IsK2MesswertEnable; }
            set
            {
                _IsK2MesswertEnable = value;
                this.RaisePropertyChanged(() => this.IsK2MesswertEnable);
            }
        }
        private bool _IsK2MesswertEnable = false;

        public bool IsK3MesswertEnable
        {
            get { return _IsK3MesswertEnable; }
            set
            {
                _IsK3MesswertEnable = value;
                this.RaisePropertyChanged(() => this.IsK3MesswertEnable);
            }
        }
        private bool _IsK3MesswertEnable = false;
        #endregion

        #region bool_anzeige_wert
        /// <summary>
        /// Flags for the displayed-value series per channel, set from outside and not read here.
        /// </summary>
        public bool IsK1AnzeigewertEnable
        {
            get { return _IsK1AnzeigewertEnable; }
            set
            {
                _IsK1AnzeigewertEnable = value;
                this.RaisePropertyChanged(() => this.IsK1AnzeigewertEnable);
            }
        }
        private bool _IsK1AnzeigewertEnable = false;

        public bool IsK2AnzeigewertEnable
        {
            get { return _IsK2AnzeigewertEnable; }
            set
            {
                _IsK2AnzeigewertEnable = value;
                this.RaisePropertyChanged(() => this.IsK2AnzeigewertEnable);
            }
        }
        private bool _IsK2AnzeigewertEnable = false;

        public bool IsK3AnzeigewertEnable
        {
            get { return _IsK3AnzeigewertEnable; }
            set
            {
                _IsK3AnzeigewertEnable = value;
                this.RaisePropertyChanged(() => this.IsK3AnzeigewertEnable);
            }
        }
        private bool _IsK3AnzeigewertEnable = false;
        #endregion

        #region bool_visible_AA

        /// <summary>
        /// Analog output availability. IntervallTimer_Start copies these into VisChart_AA1 to 3
        /// once; later changes do not reach the chart until the next start.
        /// </summary>
        public bool IsAA1Enable
        {
            get { return _IsAA1Enable; }
            set
            {
                _IsAA1Enable = value;
                this.RaisePropertyChanged(() => this.IsAA1Enable);
            }
        }
        private bool _IsAA1Enable = false;


        public bool IsAA2Enable
        {
            get { return _IsAA2Enable; }
            set
            {
                _IsAA2Enable = value;
                this.RaisePropertyChanged(() => this.IsAA2Enable);
            }
        }
        private bool _IsAA2Enable = false;


        public bool IsAA3Enable
        {
            get { return _IsAA3Enable; }
            set
            {
                _IsAA3Enable = value;
                this.RaisePropertyChanged(() => this.IsAA3Enable);
            }
        }
        private bool _IsAA3Enable = false;
        #endregion

        /// <summary>
        /// gerufen wie das Fenster geladen wird
        /// </summary>
        private void OnLoadedAction()
        {
            // default-Wert setzen
            this.SelectedItemTimeIntervall = this.TimerIntervallItems[3].Text; // entspricht 1 Sekunde
        }

        /// <summary>
        /// Lets the user pick the log file with a save dialog, prefilled from the current
        /// LoggerFilename. Cancelling leaves everything unchanged; on OK the path goes into the
        /// property and into Application_Settings. Any exception, for example from a path with
        /// invalid characters in Path.GetDirectoryName, is caught and written to the console.
        /// </summary>
        private void OnButtonLoggerFilenameAction()
        {
            string filename = LoggerFilename;

            try
            {
                // SaveFileDialog from Microsoft.Win32, the WPF dialog whose ShowDialog returns a
                // nullable bool.
                SaveFileDialog sfd = new SaveFileDialog();

                // Only the bare name is prefilled, and only when the file exists; the folder comes
                // from InitialDirectory below.
                if ((File.Exists(filename)))
                {
                    sfd.FileName = System.IO.Path.GetFileName(filename);
                }
                // Checks the folder separately, so a missing file in an existing folder still
                // opens in that folder.
                if ((!string.IsNullOrWhiteSpace(filename)))
                {
                    string pfad = Path.GetDirectoryName(filename);
                    // GetDirectoryName returns null for a root path, and Directory.Exists(null) is
                    // false, so the dialog then opens at its default location.
                    if (Directory.Exists(pfad))
                    {
                        sfd.InitialDirectory = pfad;
                    }
                }

                sfd.Filter = ResStrings.TEXT_DATENLOGGER_DOCUMENT + " (*log)|*.log|" + ResStrings.ALL_FILES + " (*.*)|*.*";
                sfd.Title = ResStrings.TEXT_DATENLOGGER_DOCUMENT_SAVE;
                // Modal; returns true on OK, and false or null otherwise.
                bool? result = sfd.ShowDialog();

                // Comparing with true treats both false and null as cancel.
                if (result == true)
                {
                    LoggerFilename = sfd.FileName;
                    valviRel.Application_Settings.Settings.LoggerFilename = LoggerFilename;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Logger Filename Exception: " + ex.Message);
                valviRel.Application_Settings.Settings.LoggerFilename = "";
            }

        }

        /// <summary>
        /// Returns the chart info for one channel and value type, or null when the channel maps to
        /// a negative index or the slot was never created. Negative indexes are rejected; indexes
        /// past the array are not checked, so callers pass only KANAL_1 to KANAL_4.
        /// </summary>
        private ChartInfoClass GetChartInfo(KanalListeClass.KANAL_LISTE kanal, MESSWERT_TYP mw_typ)
        {
            ChartInfoClass ci = null;

            int kanal_int = KanalListeClass.KanalToInt(kanal);

            // The type check guards against casts from out-of-range negative integers.
            if ((kanal_int >= 0) && ((int)mw_typ >= 0))
            {
                ci = MyChartInfo[kanal_int, (int)mw_typ];
            }

            return ci;
        }

        /// <summary>
        /// Builds a new collection on every read: one row per MESSWERT_TYP and four column groups
        /// for channels 1 to 4. With three value types this gives three rows. Null chart info or
        /// null statistics leave the row's defaults in place, so an unfilled channel shows whatever
        /// DataGridItem_Messwerte starts with.
        /// </summary>
        public ObservableCollection<DataGridItem_Messwerte> Data2DataGrid_Messwerte
        {
            get
            {
                // A fresh collection each time; the grid only updates when Data2DataGrid_Messwerte
                // is raised, as each tick does.
                ObservableCollection<DataGridItem_Messwerte> data = new ObservableCollection<DataGridItem_Messwerte>();

                // The row index doubles as the MESSWERT_TYP cast, so row order follows the enum's
                // declared values.
                for (int i=0; i< MESSWERT_TYP_COUNT; i++)
                { 
                    DataGridItem_Messwerte d = new DataGridItem_Messwerte(i);

                    // The four channel blocks below are identical except for the target columns.
                    ChartInfoClass c1 = this.GetChartInfo(KanalListeClass.KANAL_LISTE.KANAL_1, (MESSWERT_TYP)i);
                    if (c1 != null)
                    {
                        if (c1.Messwert != null)
                        {
                            // The current value is formatted with AsString(false) and its unit
                            // taken from the same object, while min, max and mean use
                            // AsString(true).
                            d.Messwert1 = c1.Messwert.AsString(false);
                            d.Unit1 = c1.Messwert.UnitAsString;
                        }

                        // Min, max and mean are filled independently, so a row can show a current
                        // value while its statistics are still empty.
                        if (c1.MinValue != null)
                        {
                            d.Min1 = c1.MinValue.AsString(true);
                        }

                        if (c1.MaxValue != null)
                        {
                            d.Max1 = c1.MaxValue.AsString(true);
                        }

                        if (c1.MeanValue != null)
                        {
                            d.Mean1 = c1.MeanValue.AsString(true);
                        }
                    }
                    
                    ChartInfoClass c2 = this.GetChartInfo(KanalListeClass.KANAL_LISTE.KANAL_2, (MESSWERT_TYP)i);
                    if (c2 != null)
                    {
                        if (c2.Messwert != null)
                        {
                            d.Messwert2 = c2.Messwert.AsString(false);
                            d.Unit2 = c2.Messwert.UnitAsString;
                        }

                        if (c2.MinValue != null)
                        {
                            d.Min2 = c2.MinValue.AsString(true);
                        }

                        if (c2.MaxValue != null)
                        {
                            d.Max2 = c2.MaxValue.AsString(true);
                        }

                        if (c2.MeanValue != null)
                        {
                            d.Mean2 = c2.MeanValue.AsString(true);
                        }
                    }

                    ChartInfoClass c3 = this.GetChartInfo(KanalListeClass.KANAL_LISTE.KANAL_3, (MESSWERT_TYP)i);
                    if (c3 != null)
                    {
                        if (c3.Messwert != null)
                        {
                            d.Messwert3 = c3.Messwert.AsString(false);
                            d.Unit3 = c3.Messwert.UnitAsString;
                        }

                        if (c3.MinValue != null)
                        {
                            d.Min3 = c3.MinValue.AsString(true);
                        }

                        if (c3.MaxValue != null)
                        {
                            d.Max3 = c3.MaxValue.AsString(true);
                        }

                        if (c3.MeanValue != null)
                        {
                            d.Mean3 = c3.MeanValue.AsString(true);
                        }
                    }

                    ChartInfoClass c4 = this.GetChartInfo(KanalListeClass.KANAL_LISTE.KANAL_4, (MESSWERT_TYP)i);
                    if (c4 != null)
                    {
                        if (c4.Messwert != null)
                        {
                            d.Messwert4 = c4.Messwert.AsString(false);
                            d.Unit4 = c4.Messwert.UnitAsString;
                        }

                        if (c4.MinValue != null)
                        {
                            d.Min4 = c4.MinValue.AsString(true);
                        }

                        if (c4.MaxValue != null)
                        {
                            d.Max4 = c4.MaxValue.AsString(true);
                        }

                        if (c4.MeanValue != null)
                        {
                            d.Mean4 = c4.MeanValue.AsString(true);
                        }
                    }

                    // Every row is added even when all four channels were null, so the grid always
                    // has one row per value type.
                    data.Add(d);
                }
                return data;
            }
        }
    }
}
