/*
 * Represents one calibration row in a data grid: a flow, a pressure and a measured value, each
 * optionally rounded, plus a valid flag and a mark flag. Every property change is reported to the
 * parent view model, except while the grid holds an edit open through IEditableObject. During that
 * time the row's data sits in a struct that BeginEdit copies and CancelEdit restores. The
 * measuring command reads live values from the device and fills the row.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using valviRel.DeviceInfo;
using valviRel.de90_support_lib.Content.DynFilter.ViewModel;
using valviRel.de90_support_lib.Model;
using System.ComponentModel;

namespace valviRel.de90_support_lib.Content.DynFilter.Model
{
    public class Calibration_DateGridItem : IEditableObject
    {
        /// <summary>
        /// Kept as a struct so that assigning it to backupData takes a full copy of all row values.
        /// </summary>
        private struct CustomerData
        {
            internal int Number { get; set; }
            internal double Volumenstrom { get; set; }
            internal double Pressure { get; set; }
            internal double Messwert { get; set; }
            internal bool LimitOK { get; set; }
            internal bool MarkItem { get; set; }
        }

        private DeviceInfoClass MyDeviceInfo;
        private DE90_Parameter_DataClass MyData;
        public RelayCommand OnClickedCalMeasuringCommand { get; set; }

        private bool inTxn = false;
        private CustomerData custData;
        private CustomerData backupData;

        internal DE90_DynFilterUserControlViewModel Parent { get; set; }

        public int Number
        {
            get { return custData.Number; }
            set
            {
                custData.Number = value;
                OnDataGridChanged();
            }
        }

        public double Volumenstrom
        {
            get { return custData.Volumenstrom; }
            set
            {
                // A value of -1 means no rounding; otherwise Math.Round with that many decimals is
                // used, e.g. 2 turns 3.14159 into 3.14. Any other negative count makes Math.Round
                // throw.
                if (Nachkomma_Vol != -1)
                    custData.Volumenstrom = Math.Round(value, Nachkomma_Vol);
                else
                    custData.Volumenstrom = value;
                OnDataGridChanged();
            }
        }

        public double Pressure
        {
            get { return custData.Pressure; }
            set
            {
                if (Nachkomma_DP != -1)
                    custData.Pressure = Math.Round(value, Nachkomma_DP);
                else
                    custData.Pressure = value;
                OnDataGridChanged();
            }
        }

        public double Messwert
        {
            get { return custData.Messwert; }
            set
            {
                if (Nachkomma_Messwert != -1)
                    custData.Messwert = Math.Round(value, Nachkomma_Messwert);
                else
                    custData.Messwert = value;
                OnDataGridChanged();
            }
        }

        public bool LimitOK
        {
            get { return custData.LimitOK; }
            set
            {
                custData.LimitOK = value;
                OnDataGridChanged();
            }
        }

        public bool MarkItem
        {
            get { return custData.MarkItem; }
            set
            {
                custData.MarkItem = value;
                OnDataGridChanged();
            }
        }

        private int _Nachkomma_DP = -1;
        /// <summary>
        /// Changing the decimal count affects only later assignments; values already stored are not
        /// rounded again.
        /// </summary>
        public int Nachkomma_DP
        {
            get { return _Nachkomma_DP; }
            set
            {
                _Nachkomma_DP = value;
                OnDataGridChanged();
            }

        }

        private int _Nachkomma_Vol = -1;
        public int Nachkomma_Vol
        {
            get { return _Nachkomma_Vol; }
            set
            {
                _Nachkomma_Vol = value;
                OnDataGridChanged();
            }
        }

        private int _Nachkomma_Messwert = -1;
        public int Nachkomma_Messwert
        {
            get { return _Nachkomma_Messwert; }
            set
            {
                _Nachkomma_Messwert = value;
                OnDataGridChanged();
            }
        }

        public Calibration_DateGridItem(DE90_DynFilterUserControlViewModel parent, DeviceInfoClass devInfo, DE90_Parameter_DataClass data)
        {
            Parent = parent;
            OnClickedCalMeasuringCommand = new RelayCommand(OnClickedCalMeasuringAction);
            MyDeviceInfo = devInfo;
            MyData = data;
            Enabled = true;
        }

        private bool _Enabled;
        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                // Raises no change notification, so a bound EnableVisbility is not refreshed when
                // this changes after binding.
                _Enabled = value;
            }
        }

        public Visibility EnableVisbility
        {
            get
            {
                // Hidden keeps the cell's layout space, unlike Collapsed.
                if (!Enabled) return Visibility.Hidden;
                return Visibility.Visible;
            }
        }

        void OnClickedCalMeasuringAction()
        {
            // Does nothing unless both the device info and the parameter data were supplied.
            if (MyDeviceInfo != null && MyData != null)
            {
                MyData.ReadMeasuringValues(MyDeviceInfo);
                var myValue = MyData.MeasuringValues;
                if (myValue != null)
                {
                    // Index 0 holds pressure, 1 flow and 2 the measured value; each setter applies
                    // its own rounding and notifies the parent.
                    Pressure = myValue.GetMeasuringValue(0).MeasuringValueDouble;
                    Volumenstrom = myValue.GetMeasuringValue(1).MeasuringValueDouble;
                    Messwert = myValue.GetMeasuringValue(2).MeasuringValueDouble;
                    LimitOK = true;
                    // Together with the setters above, the parent receives several notifications
                    // for one measurement.
                    OnDataGridChanged();
                }
            }
        }

        void IEditableObject.BeginEdit()
        {
            Console.WriteLine("Start BeginEdit");
            // A repeated BeginEdit from the grid must not overwrite the backup taken at the start
            // of the edit.
            if (!inTxn)
            {
                this.backupData = this.custData;
                inTxn = true;
                Console.WriteLine("BeginEdit - " + this.backupData.Volumenstrom);
            }
            Console.WriteLine("End BeginEdit");
        }

        void IEditableObject.CancelEdit()
        {
            if (inTxn)
            {
                // Restores every field at once from the copied struct.
                this.custData = this.backupData;
                inTxn = false;
            }
        }

        void IEditableObject.EndEdit()
        {
            if (inTxn)
            {
                // Commits by discarding the backup; no change is reported to the parent here.
                this.backupData = new CustomerData();
                inTxn = false;
            }
        }

        private void OnDataGridChanged()
        {
            // Suppressed while an edit is open so the parent sees no intermediate values; also
            // skipped when no parent is set.
            if (!inTxn && Parent != null)
            {
                Parent.OnDataGridCalibrationChanged(this);
            }
        }
    }
}
