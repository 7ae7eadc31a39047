/*
 * Holds one row of parameter data as plain properties: name, value, table value, limits, access
 * details, ordering and flags. Every property stores and returns its backing field unchanged,
 * except ParameterValue, which trims trailing whitespace on assignment. No member checks or
 * derives one value from another, so callers must keep related values consistent themselves.
 */
using valviRel.de90_support_lib.Model;
using System;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    /// <summary>
    /// Runtime serialization stores the private fields, so any object assigned to _TableValue must
    /// itself be serializable for it to succeed.
    /// </summary>
    [Serializable]
    public class DataGridItem
    {
        private string _ParameterName;
        private string _ParameterValue;
        private TableItems _TableValue;
        private string _Index;
        private string _WriteEnable;
        private string _ParameterType;
        private string _Unit;
        private string _Channel;
        private string _LowerLimit;
        /// <summary>
        /// Both limits are kept as text, and nothing here compares them with the value.
        /// </summary>
        private string _UpperLimit;
        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        private Int32 _OrderIndex;
        private string _AccessLevel;
        private string _Access;

        private string _UserAccess;
        private string _UserAccessIcon;

        /// <summary>
        /// Defaults to false and is never derived from the limits here, so it reflects only what a
        /// caller assigns.
        /// </summary>
        private bool _LimitOK;
        private bool _MarkItem;
        private string _Path;

        public string ParameterName
        {
            get { return _ParameterName; }
            set { _ParameterName = value; }
        }
        public string ParameterValue
        {
            get { return _ParameterValue; }
            // Trailing spaces are dropped, so "12.5  " is stored as "12.5"; assigning null throws
            // a NullReferenceException from TrimEnd.
            set { _ParameterValue = value.TrimEnd(); }
        }
        public TableItems TableValue
        {
            get { return _TableValue; }
            set { _TableValue = value; }
        }
        public string Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        public string WriteEnable
        {
            get { return _WriteEnable; }
            set { _WriteEnable = value; }
        }
        public string ParameterType
        {
            get { return _ParameterType; }
            set { _ParameterType = value; }
        }
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
        public string Channel
        {
            get { return _Channel; }
            set { _Channel = value; }
        }
        public string LowerLimit
        {
            get { return _LowerLimit; }
            set { _LowerLimit = value; }
        }
        public string UpperLimit
        {
            get { return _UpperLimit; }
            set { _UpperLimit = value; }
        }
        public Int32 OrderIndex
        {
            get { return _OrderIndex; }
            set { _OrderIndex = value; }
        }
        public string AccessLevel
        {
            get { return _AccessLevel; }
            set { _AccessLevel = value; }
        }
        public string Access
        {
            get { return _Access; }
            set { _Access = value; }
        }

        public string UserAccess
        {
            get { return _UserAccess; }
            set { _UserAccess = value; }
        }
        public string UserAccessIcon
        {
            get { return _UserAccessIcon; }
            set { _UserAccessIcon = value; }
        }


        public bool LimitOK
        {
            get { return _LimitOK; }
            set { _LimitOK = value; }
        }
        public bool MarkItem
        {
            get { return _MarkItem; }
            set { _MarkItem = value; }
        }
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }
    }
}
