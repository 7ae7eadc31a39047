/*
 * TableItem is one row of a two-column value table: an index, a left and a right value held as
 * strings with units, a decimal count, a mark flag, a path and a limit flag. The numeric
 * properties convert to and from the stored strings, and the string setters re-run the range check
 * that sets LimitOK. Custom ISerializable methods save and restore the strings, units and flags
 * under fixed keys. TableItems is a plain list wrapper with bounds-checked reads that return null
 * past the end.
 */
using GalaSoft.MvvmLight;
using valviRel.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace valviRel.ea1x_support_lib.Model
{
    [Serializable]
    public class TableItem : ViewModelBase, ISerializable
    {
        public TableItem(int index, double left, double right, int nk, string leftUnit, string rightUnit)
        {
            // Nachkomma is set before RightValue because the RightValue setter formats with it.
            // The numeric setters bypass ValidateValue, so a new item keeps LimitOK at its initial
            // true.
            this.Nachkomma = nk;
            this.IndexValue = index;
            this.LeftValue = left;
            this.RightValue = right;
            this.LeftValueUnit = leftUnit;
            this.RightValueUnit = rightUnit;
            this.MarkItem = false;
            this.Path = "";
        }
        public TableItem(SerializationInfo info, StreamingContext context)
        {
            // The string setters run ValidateValue while the units are still unset. LimitOK is
            // read last among the computed fields, so the stored flag replaces that result.
            this.LeftValueString = (string)info.GetValue("TableItem_LeftValueString", typeof(string));
            this.RightValueString = (string)info.GetValue("TableItem_RightValueString", typeof(string));
            this.IndexValue = (int)info.GetValue("TableItem_IndexValue", typeof(int));
            this.LeftValueUnit = (string)info.GetValue("TableItem_LeftValueUnit", typeof(string));
            this.RightValueUnit = (string)info.GetValue("TableItem_RightValueUnit", typeof(string));
            this.Nachkomma = (int)info.GetValue("TableItem_Nachkomma", typeof(int));
            this.LimitOK = (bool)info.GetValue("TableItem_LimitOK", typeof(bool));
            this.MarkItem = (bool)info.GetValue("TableItem_MarkItem", typeof(bool));
            this.Path = (string)info.GetValue("TableItem_Path", typeof(string));
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The keys must match the ones read by the deserialization constructor. The numeric
            // values are stored only in their string form.
            info.AddValue("TableItem_LeftValueString", this._LeftValueString, typeof(string));
            info.AddValue("TableItem_RightValueString", this._RightValueString, typeof(string));
            info.AddValue("TableItem_IndexValue", this._IndexValue, typeof(int));
            info.AddValue("TableItem_LeftValueUnit", this._LeftValueUnit, typeof(string));
            info.AddValue("TableItem_RightValueUnit", this._RightValueUnit, typeof(string));
            info.AddValue("TableItem_Nachkomma", this._Nachkomma, typeof(int));
            info.AddValue("TableItem_LimitOK", this._LimitOK, typeof(bool));
            info.AddValue("TableItem_MarkItem", this._MarkItem, typeof(bool));
            info.AddValue("TableItem_Path", this._Path, typeof(string));
        }

        private void ValidateValue(string leftValueString, string rightValueString)
        {
            bool bRet = true;
            double dLeft = Converter.StringToDouble(this.LeftValueString, -1);
            double dRight = Converter.StringToDouble(rightValueString, -1);

            // The left upper limit depends on the unit: 10.5 for "V" and 20.5 for anything else.
            // For example, "11" with unit "V" fails, and "12" with unit "mA" passes.
            if (this.LeftValueUnit == "V")
            {
                bRet = ((dLeft >= 0) && (this.LeftValue <= 10.5));
            }
            else
            {
                bRet = ((dLeft >= 0) && (this.LeftValue <= 20.5));
            }

            // The right value must also lie within ±999999. Both checks are combined into LimitOK.
            bRet &= ((dRight >= -999999) && (dRight <= 999999));
            this.LimitOK = bRet;
        }

        private string _LeftValueString;
        private string _RightValueString;
        private int _IndexValue;
        public double LeftValue
        {
            get { return Converter.StringToDouble(this._LeftValueString, -1); }
            // The left value is always formatted with 3 decimals, unlike the right value, which
            // uses Nachkomma.
            set { _LeftValueString = Converter.DoubleToString(value, 3); }
        }
        public double RightValue
        {
            get { return Converter.StringToDouble(this._RightValueString, -1); }
            set { _RightValueString = Converter.DoubleToString(value, this.Nachkomma); }
        }
        public string LeftValueString
        {
            get
            {
                return this._LeftValueString;
            }
            set
            {
                this._LeftValueString = value;
                ValidateValue(this._LeftValueString, this._RightValueString);
            }
        }
        public string LeftValueStringUnit
        {
            get { return this.LeftValueString + " " + this.LeftValueUnit; }
        }

        public string RightValueString
        {
            get
            {
                return this._RightValueString;
            }
            set
            {
                this._RightValueString = value;
                ValidateValue(this._LeftValueString, this._RightValueString);
            }
        }
        public string RightValueStringUnit
        {
            get { return this.RightValueString + " " + this.RightValueUnit; }
        }
        public int IndexValue
        {
            get { return this._IndexValue; }
            set { _IndexValue = value; }
        }
        public string IndexValueString => this.IndexValue.ToString();
        private string _LeftValueUnit;
        public string LeftValueUnit
        {
            get { return this._LeftValueUnit; }
            set { _LeftValueUnit = value; }
        }
        private string _RightValueUnit;
        public string RightValueUnit
        {
            get { return this._RightValueUnit; }
            set { _RightValueUnit = value; }
        }
        private int _Nachkomma;
        public int Nachkomma
        {
            get { return this._Nachkomma; }
            set { _Nachkomma = value; }
        }

        private bool _LimitOK = true;
        public bool LimitOK
        {
            get { return this._LimitOK; }
            set { _LimitOK = value; }
        }

        private bool _MarkItem;
        public bool MarkItem
        {
            get { return this._MarkItem; }
            set { _MarkItem = value; }
        }

        private string _Path;
        public string Path
        {
            get { return this._Path; }
            set { _Path = value;}
        }
    }

    [Serializable]
    public class TableItems : IEnumerable<TableItem>
    {
        List<TableItem> _tableItems = new List<TableItem>();
        public TableItems()
        {
            _tableItems = new List<TableItem>();
        }
        public void Add(TableItem t)
        {
            _tableItems.Add(t);
        }
        /// <summary>
        /// Returns null for an index at or beyond Count. A negative index reaches the List indexer,
        /// which throws. GetTableItem behaves identically.
        /// </summary>
        public TableItem GetAt(int index)
        {
            if (index < this.Count)
            {
                return _tableItems[index];
            }
            return null;
        }
        public void Clear()
        {
            _tableItems.Clear();
        }
        public int Count => this._tableItems.Count;

        public TableItem GetTableItem(int index)
        {
            if (index < this.Count)
            {
                return _tableItems[index];
            }
            return null;
        }

        IEnumerator<TableItem> IEnumerable<TableItem>.GetEnumerator()
        { return (IEnumerator<TableItem>)_tableItems.GetEnumerator(); }

        public System.Collections.IEnumerator GetEnumerator()
        { return (_tableItems).GetEnumerator(); }
    }
}
