/*
 * Represents one filter row in a data grid with a type, a count, a size, a pressure and a flow.
 * The data setters report to the parent view model only when no grid edit is open. The
 * IEditableObject methods back up, restore or discard the struct that holds the data. Checked is
 * kept apart from that data and raises an ordinary property change instead.
 */
using GalaSoft.MvvmLight;
using valviRel.de90_support_lib.Content.DynFilter.ViewModel;
using System;
using System.ComponentModel;

namespace valviRel.de90_support_lib.Content.DynFilter.Model
{
    public class Filter_DataGridItem : ViewModelBase, System.ComponentModel.IEditableObject
    {
        /// <summary>
        /// A struct, so copying it to backupData keeps an independent snapshot for CancelEdit.
        /// </summary>
        private struct localData
        {
            internal string FilterType { get; set; }
            internal int Anzahl { get; set; }
            internal double Filter_Length { get; set; }
            internal double Filter_Width { get; set; }
            internal double Pressure { get; set; }
            internal double Volumenstrom { get; set; }
        }
        private bool inTxn = false;
        private localData MyData;
        private localData backupData;

        private bool _Checked;

        internal DE90_DynFilterUserControlViewModel Parent { get; set; }

        public string FilterType
        {
            get { return MyData.FilterType; }
            set
            {
                // The data setters raise no PropertyChanged of their own; only the parent callback
                // runs.
                MyData.FilterType = value;
                OnDataGridChanged();
            }
        }

        public int Anzahl
        {
            get { return MyData.Anzahl; }
            set
            {
                MyData.Anzahl = value;
                OnDataGridChanged();
            }
        }

        public double Filter_Length
        {
            get { return MyData.Filter_Length; }
            set
            {
                MyData.Filter_Length = value;
                OnDataGridChanged();
            }
        }

        public double Filter_Width
        {
            get { return MyData.Filter_Width; }
            set
            {
                MyData.Filter_Width = value;
                OnDataGridChanged();
            }
        }

        public double Pressure
        {
            get { return MyData.Pressure; }
            set
            {
                MyData.Pressure = value;
                OnDataGridChanged();
            }
        }

        public double Volumenstrom
        {
            get { return MyData.Volumenstrom; }
            set
            {
                MyData.Volumenstrom = value;
                OnDataGridChanged();
            }
        }

        public Filter_DataGridItem(DE90_DynFilterUserControlViewModel parent)
        {
            Parent = parent;
        }

        public bool Checked
        {
            get { return _Checked; }
            set
            {
                // Not part of the backed-up data, so CancelEdit does not undo it and the parent is
                // not notified.
                _Checked = value;
                RaisePropertyChanged(() => Checked);
            }
        }

        void IEditableObject.BeginEdit()
        {
            Console.WriteLine("Start BeginEdit");
            // Skips the backup on nested calls so it still holds the values from before the edit
            // began.
            if (!inTxn)
            {
                this.backupData = this.MyData;
                inTxn = true;
                Console.WriteLine("BeginEdit - " + this.backupData.Volumenstrom);
            }
            Console.WriteLine("End BeginEdit");
        }

        void IEditableObject.CancelEdit()
        {
            if (inTxn)
            {
                this.MyData = this.backupData;
                inTxn = false;
            }
        }

        void IEditableObject.EndEdit()
        {
            if (inTxn)
            {
                // Commits by dropping the backup; the parent is not notified of the committed
                // values here.
                this.backupData = new localData();
                inTxn = false;
            }
        }

        private void OnDataGridChanged()
        {
            // Changes made during an open edit are not reported; without a parent nothing is
            // reported.
            if (!inTxn && Parent != null)
            {
                Parent.OnDataGridFilterChanged(this);
            }
        }
    }
}
