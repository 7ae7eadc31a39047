/*
 * Holds the rows of a three-column value table and collects them in a plain list wrapper. Each row
 * has an index, three numbers kept as formatted text with their units, a mark flag and a path. The
 * numeric properties parse and format the stored strings, so the strings are the real state and
 * are what serialization saves. Only assigning LeftValueString or RightValueString reruns the
 * limit check that sets LimitOK; the double setters and the constructor leave it alone. None of
 * the setters raise change notifications, although the row derives from ViewModelBase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using System.Runtime.Serialization;
using valviRel.Utilities;


namespace valviRel.de90_support_lib.Model
{
    #region TableItem

    [Serializable()]
    public class TableItem : ViewModelBase, ISerializable
    {
        string _LeftValueString;
        string _RightValueString;
        string _Col3ValueString;
        int _IndexValue;
        string _LeftValueUnit;
        string _RightValueUnit;
        string _Col3ValueUnit;
        int _Nachkomma;
        bool _MarkItem;
        String _Path;

        /// <summary>
        /// Starts true, and the numeric constructor never validates, so a new row reports its
        /// limits as met until one of the two validating string setters runs.
        /// </summary>
        bool _LimitOK = true;

        public TableItem(int index, double left, double right, int nk, string leftUnit, string rightUnit, double col3, string col3Unit)
        {
            // Nachkomma is assigned first because the RightValue and Col3Value setters below
            // format with it; the left value always uses three decimals.
            this.Nachkomma = nk;
            this.IndexValue = index;
            this.LeftValue = left;
            this.RightValue = right;
            this.LeftValueUnit = leftUnit;
            this.RightValueUnit = rightUnit;

            this.Col3Value = col3;
            this.Col3ValueUnit = col3Unit;

            this.MarkItem = false;
            this.Path = "";
        }

        /***** Deserialize Method ***/
        public TableItem(SerializationInfo info, StreamingContext context)
        {
            // These property setters each run ValidateValue while the units are not yet loaded;
            // that result does not last, because LimitOK is read back from the stream further
            // down.
            this.LeftValueString = (String)info.GetValue("TableItem_LeftValueString", typeof(String));
            this.RightValueString = (String)info.GetValue("TableItem_RightValueString", typeof(String));
            this.IndexValue = (Int32)info.GetValue("TableItem_IndexValue", typeof(Int32));
            this.LeftValueUnit = (String)info.GetValue("TableItem_LeftValueUnit", typeof(String));
            this.RightValueUnit = (String)info.GetValue("TableItem_RightValueUnit", typeof(String));
            this.Nachkomma = (Int32)info.GetValue("TableItem_Nachkomma", typeof(Int32));
            this.LimitOK = (Boolean)info.GetValue("TableItem_LimitOK", typeof(Boolean));
            this.MarkItem = (Boolean)info.GetValue("TableItem_MarkItem", typeof(Boolean));
            this.Path = (String)info.GetValue("TableItem_Path", typeof(String));
            this.Col3ValueString = (String)info.GetValue("TableItem_Col3ValueString", typeof(String));
            this.Col3ValueUnit = (String)info.GetValue("TableItem_Col3ValueUnit", typeof(String));
        }

        /***** Serialize Method *****/
        public void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            // Writes the backing fields directly under the same keys the deserialization
            // constructor reads, so the saved strings keep their exact formatting; renaming a key
            // on one side stops the other from finding it.
            info.AddValue("TableItem_LeftValueString", this._LeftValueString, typeof(String));
            info.AddValue("TableItem_RightValueString", this._RightValueString, typeof(String));
            info.AddValue("TableItem_IndexValue", this._IndexValue, typeof(Int32));
            info.AddValue("TableItem_LeftValueUnit", this._LeftValueUnit, typeof(String));
            info.AddValue("TableItem_RightValueUnit", this._RightValueUnit, typeof(String));
            info.AddValue("TableItem_Nachkomma", this._Nachkomma, typeof(Int32));
            info.AddValue("TableItem_LimitOK", this._LimitOK, typeof(Boolean));
            info.AddValue("TableItem_MarkItem", this._MarkItem, typeof(Boolean));
            info.AddValue("TableItem_Path", this._Path, typeof(String));
            info.AddValue("TableItem_Col3ValueString", this._Col3ValueString, typeof(String));
            info.AddValue("TableItem_Col3ValueUnit", this._Col3ValueUnit, typeof(String));
        }

        /// <summary>
        /// Recomputes LimitOK from both values: the left value must be at least 0, and at most 10.5
        /// when its unit is "V" or otherwise at most 20.5, and the right value must lie within
        /// ±999999. The left check reads LeftValueString, which equals the first argument at both
        /// call sites.
        /// </summary>
        private void ValidateValue(String leftValueString, String rightValueString)
        {
            bool leftOk = true;
            bool rightOk = true;

            double tryLeft = Converter.StringToDouble(this.LeftValueString, -1);
            double TryRight = Converter.StringToDouble(rightValueString, -1);

            // With a left value of 12, unit "V" fails (12 > 10.5) while any other unit, null
            // included, passes (12 ≤ 20.5).
            if (this.LeftValueUnit == "V")
                leftOk = (tryLeft >= 0) && (this.LeftValue <= 10.5d);
            else
                leftOk = (tryLeft >= 0) && (this.LeftValue <= 20.5d);

            rightOk = (TryRight >= -999999d) && (TryRight <= 999999d);

            this.LimitOK = leftOk && rightOk;
        }

        /// <summary>
        /// The getter parses the stored text on every read; the setter stores the value formatted
        /// to three decimals and writes the field directly, so no limit check runs.
        /// </summary>
        public double LeftValue
        {
            get
            {
                return Converter.StringToDouble(_LeftValueString, -1);
            }

            set
            {
                _LeftValueString = Converter.DoubleToString(value, 3);
            }
        }

        /// <summary>
        /// Formatting uses Nachkomma as it is at the moment of setting; changing Nachkomma later
        /// does not reformat strings already stored.
        /// </summary>
        public double RightValue
        {
            get
            {
                return Converter.StringToDouble(_RightValueString, -1);
            }

            set
            {
                _RightValueString = Converter.DoubleToString(value, this.Nachkomma);
            }
        }

        public double Col3Value
        {
            get
            {
                return Converter.StringToDouble(_Col3ValueString, -1);
            }

            set {_Col3ValueString = Converter.DoubleToString(value, this.Nachkomma);}
        }

        /// <summary>
        /// Assigning here reruns the limit check for both columns, unlike the LeftValue setter.
        /// </summary>
        public String LeftValueString
        {
            get { return _LeftValueString; }
            set
            {
                _LeftValueString = value;
                ValidateValue(_LeftValueString, this._RightValueString);
            }
        }

        /// <summary>
        /// String concatenation treats a null unit as empty, which leaves a trailing space after
        /// the number.
        /// </summary>
        public String LeftValueStringUnit { get { return this.LeftValueString + " " + this.LeftValueUnit; } }

        public String RightValueString
        {
            get { return _RightValueString; }
            set
            {
                _RightValueString = value;
                ValidateValue(_LeftValueString, this._RightValueString);
            }
        }

        public String RightValueStringUnit { get { return this.RightValueString + " " + this.RightValueUnit; } }

        /// <summary>
        /// The third column takes no part in the limit check.
        /// </summary>
        public String Col3ValueString
        {
            get { return _Col3ValueString; }
            set
            {
                _Col3ValueString = value;
            }
        }

        public String Col3ValueStringUnit { get { return this.Col3ValueString + " " + this.Col3ValueUnit; } }

        public int IndexValue
        {
            get { return _IndexValue; }
            set
            {
                _IndexValue = value;
            }
        }

        public String IndexValueString { get { return this.IndexValue.ToString(); } }

        public String LeftValueUnit
        {
            get { return _LeftValueUnit; }
            set { _LeftValueUnit = value; }
        }

        public String RightValueUnit
        {
            get { return _RightValueUnit; }
            set { _RightValueUnit = value; }
        }

        public String Col3ValueUnit
        {
            get { return _Col3ValueUnit; }
            set { _Col3ValueUnit = value; }
        }

        public int Nachkomma
        {
            get { return _Nachkomma; }
            set { _Nachkomma = value; }
        }

        public Boolean LimitOK
        {
            get { return _LimitOK; }
            set { _LimitOK = value; }
        }

        public Boolean MarkItem
        {
            get { return _MarkItem; }
            set { _MarkItem = value; }
        }

        public String Path
        {
            get { return _Path; }
            set { _Path = value; }
        }
    }
    #endregion

    #region TableItems

    /// <summary>
    /// Wraps a list so the rows can be walked with foreach or LINQ through
    /// IEnumerable&lt;TableItem&gt;.
    /// </summary>
    [Serializable()]
    public class TableItems : IEnumerable<TableItem>
    {
        List<TableItem> _tableItems = new List<TableItem>();
        public TableItems() { _tableItems = new List<TableItem>(); }

        public void Add(TableItem t) { _tableItems.Add(t); }

        /// <summary>
        /// Returns null for an index at or beyond Count; a negative index goes straight to the list
        /// indexer, which throws ArgumentOutOfRangeException.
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

        public int Count
        {
            get
            {
                return _tableItems.Count;
            }
        }

        /// <summary>
        /// Behaves exactly like GetAt.
        /// </summary>
        public TableItem GetTableItem(int index)
        {
            if (index < this.Count)
            {
                return _tableItems[index];
            }
            return null;
        }

        IEnumerator<TableItem> IEnumerable<TableItem>.GetEnumerator()
        {
            return _tableItems.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator goes through the explicit generic implementation, so both
        /// return the list's own enumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable<TableItem>)this).GetEnumerator();
        }
    }
    #endregion
}
