/*
 * Describes one parameter row: its name, value, optional table value, limits, unit, channel,
 * ordering and access information. It is a plain data holder, and its properties raise no change
 * notifications, so a bound view sees new values only when it reads the item again. Only
 * ParameterValue alters what it stores. The class is marked serializable, so its private fields,
 * not the properties, make up the serialized form.
 */
using GalaSoft.MvvmLight;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.View.ParameterInput;
using valviRel.ea1x_support_lib.Model;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    /// <summary>
    /// Definiert ein Item der Tabelle
    /// </summary>
    [System.Serializable]
    public class DataGridItem
    {
        public string ParameterName
        {
            get { return _ParameterName; }
            set
            {
                _ParameterName = value;
            }
        }

        public string ParameterValue
        {
            get { return _ParameterValue; }
            set
            {
                // TrimEnd with an empty character array removes trailing white space, so "12.5  "
                // is stored as "12.5"; the value must not be null, since TrimEnd is called on it.
                _ParameterValue = value.TrimEnd(new char[0]);
            }
        }

        /// <summary>
        /// Table of index and left/right values; it is a serialized field, so its type must be
        /// serializable as well.
        /// </summary>
        public TableItems TableValue { get { return _TableValue; } set { _TableValue = value; } }

        public string Index
        {
            get { return _Index; }
            set
            {
                _Index = value;
            }
        }

        public string WriteEnable
        {
            get { return _WriteEnable; }
            set
            {
                _WriteEnable = value;
            }
        }

        public string ParameterType
        {
            get { return _ParameterType; }
            set
            {
                _ParameterType = value;
            }
        }

        public string Unit
        {
            get { return _Unit; }
            set
            {
                _Unit = value;
            }
        }

        public string Channel
        {
            get { return _Channel; }
            set
            {
                _Channel = value;
            }
        }

        /// <summary>
        /// Limits are stored as text, and nothing here compares ParameterValue with them; LimitOK
        /// is a separate flag that the caller sets.
        /// </summary>
        public string LowerLimit
        {
            get { return _LowerLimit; }
            set
            {
                _LowerLimit = value;
            }
        }

        public string UpperLimit
        {
            get { return _UpperLimit; }
            set
            {
                _UpperLimit = value;
            }
        }

        /// <summary>
        /// Integer position used for ordering rows; it is 0 when never set.
        /// </summary>
        public int OrderIndex
        {
            get { return _OrderIndex; }
            set
            {
                _OrderIndex = value;
            }
        }

        public string AccessLevel
        {
            get { return _AccessLevel; }
            set
            {
                _AccessLevel = value;
            }
        }

        public string Access
        {
            get { return _Access; }
            set
            {
                _Access = value;
            }
        }

        public string UserAccess
        {
            get { return _UserAccess; }
            set
            {
                _UserAccess = value;
            }
        }

        public string UserAccessIcon
        {
            get { return _UserAccessIcon; }
            set
            {
                _UserAccessIcon = value;
            }
        }

        /// <summary>
        /// Both flags stay false until set.
        /// </summary>
        public bool LimitOK
        {
            get { return _LimitOK; }
            set
            {
                _LimitOK = value;
            }
        }

        public bool MarkItem
        {
            get { return _MarkItem; }
            set
            {
                _MarkItem = value;
            }
        }

        public string Path
        {
            get { return _Path; }
            set
            {
                _Path = value;
            }
        }

        /// <summary>
        /// Renaming these fields changes the serialized form, so data stored earlier would no
        /// longer map onto them.
        /// </summary>
        private string _ParameterName;

        private string _ParameterValue;
        private TableItems _TableValue;

        private string _Index;

        private string _WriteEnable;

        private string _ParameterType;

        private string _Unit;

        private string _Channel;

        private string _LowerLimit;

        private string _UpperLimit;
        private int _OrderIndex;

        private string _AccessLevel;

        private string _Access;

        private string _UserAccess;

        private string _UserAccessIcon;

        private bool _LimitOK;

        private bool _MarkItem;

        private string _Path;
    }
}
