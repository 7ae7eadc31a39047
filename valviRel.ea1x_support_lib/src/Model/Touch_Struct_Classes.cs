/*
 * Holds the definitions for a touch parameter editor. Enums pick the editor control, the limit
 * source and the unit source for each parameter, and ParameterDefine bundles these with default
 * values. Touch_SelectedParameterItem_DataClass keeps the current side-menu entry, parameter and
 * grid row. Selecting a different menu entry clears the parameter and raises a grid scroll-reset
 * flag, so the parameter must be set after the menu entry. The user-group class maps role codes
 * onto shared access values for a combo box.
 */
using System;
using System.Collections.Generic;

using valviRel.common_lib;
using valviRel.common_lib.Model;


namespace valviRel.ea1x_support_lib.Model
{
    public partial class TouchDefinesClass_Obsolt : DataClassBase
    {
        /// <summary>
        /// Members take implicit values counting up from 0 in declaration order, so TEXT_EDITOR is
        /// 6 and TABLE_EDITOR is 7. Inserting or reordering members changes these numbers.
        /// </summary>
        public enum EDIT_TYPE_LIST
        {
            CHECK_EDITOR = 0,
            COMBO_EDITOR,
            CURRENCY_EDITOR,
            DATA_TIME_EDITOR,
            MASKED_EDITOR,
            NUMERIC_EDITOR,
            TEXT_EDITOR,
            TABLE_EDITOR
        }

        /// <summary>
        /// Implicit numbering runs from LIMIT_NONE = 0 up to LIMIT_CHECKBOX = 20.
        /// </summary>
        public enum LIMIT_TYPE_LIST
        {
            LIMIT_NONE = 0,
            LIMIT_FIX,
            LIMIT_0_MR1,
            LIMIT_0_MR2,
            LIMIT_0_MR3,
            LIMIT_0_MR4,
            LIMIT_OFFSET_MR1,
            LIMIT_OFFSET_MR2,
            LIMIT_OFFSET_MR3,
            LIMIT_OFFSET_MR4,
            LIMIT_MR1_50,
            LIMIT_MR2_50,
            LIMIT_MR3_50,
            LIMIT_MR4_50,
            LIMIT_SP1,
            LIMIT_SP2,
            LIMIT_SP3,
            LIMIT_SP4,
            LIMIT_LENGTH,
            LIMIT_COMBO_BOX,
            LIMIT_CHECKBOX

        }

        public enum UNIT_TYPE_LIST
        {
            UNIT_NONE = 0,
            UNIT_FIX,
            UNIT_MW1,
            UNIT_MW2,
            UNIT_MW3,
            UNIT_MW4,
            UNIT_MW1_LIN,
            UNIT_MW2_LIN,
            UNIT_MW3_LIN,
            UNIT_MW4_LIN,
            UNIT_MW1_RAD,
            UNIT_MW2_RAD,
            UNIT_MW3_RAD,
            UNIT_MW4_RAD,

            /// <summary>
            /// The blank line does not restart numbering, so UNIT_SP1 follows UNIT_MW4_RAD (13) and
            /// is 14.
            /// </summary>
            UNIT_SP1,
            UNIT_SP2,
            UNIT_SP3,
            UNIT_SP4
        }

        [Serializable]
        public class ParameterDefine
        {
            /// <summary>
            /// UnitType and Order_Index have no initializer, so a new instance starts with
            /// UNIT_NONE and index 0.
            /// </summary>
            public TouchDefinesClass_Obsolt.UNIT_TYPE_LIST UnitType;

            public int Order_Index;

            public string AnzeigeName = "";
            public EDIT_TYPE_LIST EditType = EDIT_TYPE_LIST.TEXT_EDITOR;
            public string UnitName = "";

            /// <summary>
            /// By default a parameter has a fixed limit from -999999 to 999999, a factor of 1, and
            /// is enabled.
            /// </summary>
            public LIMIT_TYPE_LIST LimitType = LIMIT_TYPE_LIST.LIMIT_FIX;
            public double LimitValueMin = -999999;
            public double LimitValueMax = 999999;
            /// <summary>
            /// Both lists start empty rather than null. Nothing here requires TextList and
            /// ValueList to have matching lengths.
            /// </summary>
            public List<string> TextList = new List<string>();
            public List<int> ValueList = new List<int>();
            public double Faktor = 1;
            public bool Enable = true;

            public string Channel = "";


        }


        #region Testdaten

        public class TestData
        {
            public int Value;
            public string Text;

        }
        #endregion
    }

    [Serializable]
    public class Touch_SelectedParameterItem_DataClass
    {
        private valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel.DataGridItem _SelectedDataGridItem = null;
        private bool _DataGridResetVerticalOffset = false;

        private valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel.MenuLevelBase _SelectedSideMenuItem = null;
        private ParameterItem _SelectedParameterItem = null;

        /// <summary>
        /// The constructor goes through the property setter. A non-null entry therefore also sets
        /// the reset flag and clears the parameter, while null leaves every field at its default.
        /// </summary>
        public Touch_SelectedParameterItem_DataClass(valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel.MenuLevelBase mn)
        {
            this.SelectedSideMenuItem = mn;

        }

        public valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel.DataGridItem SelectedDataGridItem
        {

            get { return _SelectedDataGridItem; }
            set { _SelectedDataGridItem = value; }
        }

        public bool DataGridResetVerticalOffset
        {

            get { return _DataGridResetVerticalOffset; }
            set { _DataGridResetVerticalOffset = value; }
        }




        public valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel.MenuLevelBase SelectedSideMenuItem
        {

            get { return _SelectedSideMenuItem; }
            // Null or an unchanged entry is ignored. Only a real change raises the reset flag and
            // clears the parameter; SelectedDataGridItem is left untouched. The flag stays true
            // until a caller sets it false.
            set { if (value != null && _SelectedSideMenuItem != value) { _SelectedSideMenuItem = value; this.DataGridResetVerticalOffset = true; this.SelectedParameterItem = null; } }
        }

        public ParameterItem SelectedParameterItem
        {
            get { return _SelectedParameterItem; }
            // Because the setter is protected, outside code must use SetSelectedParameterItem,
            // which stores the grid row in the same call.
            protected set { _SelectedParameterItem = value; }
        }

        /// <summary>
        /// Both arguments are stored as given, including null. The menu entry is not changed.
        /// </summary>
        public void SetSelectedParameterItem(ParameterItem param, valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel.DataGridItem dgi)
        {
            this.SelectedParameterItem = param;
            this.SelectedDataGridItem = dgi;

        }

        public string DataGridFilterString
        {
            // Returns an empty string when no menu entry is selected; otherwise it returns that
            // entry's FilterString as is.
            get { string tp = ""; if (SelectedSideMenuItem != null) { tp = SelectedSideMenuItem.FilterString; } return tp; }
        }
        public string ParameterPath
        {
            get { if (SelectedSideMenuItem != null) { return SelectedSideMenuItem.TreePath; } else { return ""; } }
        }


    }


    public class Touch_UserGroups_DataClass : common_lib.Model.ComboBoxBaseClass
    {
        public enum ACCESS_GROUP_LIST
        {
            // WC.xy = Werkscode 
            // F.xy = Benutzer PELNENIX
            // C.xy = Benutzer Kunde
            PELNENIX_DEVELOPMENT = 0,                // F.SW = PELNENIX Softwareing / Hardware Ing. 
            PELNENIX_PRODUKTION,                     // F.FA
            CLIENT_USER_HIGH_LEVEL,                 // Kunde mit höheren Rechten
            CLIENT_USER_LOW_LEVEL,                  // Kunde mit lehren Rechten
            /// <summary>
            /// This member has the value 0, the same as the first member, so the two cannot be told
            /// apart at runtime.
            /// </summary>
            CONFIGURATOR_WINDOWS_GROUP = PELNENIX_DEVELOPMENT   // alle Spalten der Parameterfenster (UpdateVisibility)
        }

        /// <summary>
        /// Values repeat: two members share 0 and four share 2, so CLIENT_SERVICETECHNICIAN equals
        /// PELNENIX_SALES_INTERNAL.
        /// </summary>
        public enum VALUE_LIST          // Mapping aus ACCESS_LIST. Ist im Kunden-Programm vorgegeben
        {
            PELNENIX_SOFTWARE_ING = 0,   // F.SW
            PELNENIX_HARDWARE_ING = 0,   // F.SW
            PELNENIX_PRODUCTION = 1,     // F.FA
            PELNENIX_SALES_INTERNAL = 2, // F.VI
            PELNENIX_SALES_EXTERNAL = 2, // F.VA
            CLIENT_TECHNICAL_PURCHASING = 2,        // C.TE
            CLIENT_SERVICETECHNICIAN = 2,           // C.ST
            CLIENT_OPERATOR = 3,                    // C.A1
        }

        /// <summary>
        /// This static list is shared and mutable. Each cast to the base enum keeps the numeric
        /// value, so the last entry becomes 3. The first two entries repeat both Name and Value and
        /// differ only in DisplayName.
        /// </summary>
        public static List<DataItem> DataItemsDefines = new List<DataItem>()
        {
        new DataItem(){DisplayName = "Software-Ing.", Name = "F.SW", Value = (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.PELNENIX_SOFTWARE_ING},
        new DataItem(){DisplayName = "Hardware-Ing.", Name = "F.SW", Value = (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.PELNENIX_HARDWARE_ING},
        new DataItem(){DisplayName = "PELNENIX Produktion", Name = "F.FA", Value = (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.PELNENIX_PRODUCTION},
        new DataItem(){DisplayName = "PELNENIX VT Innendienst", Name = "F.VI", Value = (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.PELNENIX_SALES_INTERNAL},
        new DataItem(){DisplayName = "PELNENIX VT Außendienst", Name = "F.VA", Value = (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.PELNENIX_SALES_EXTERNAL},
        new DataItem(){DisplayName = "Technischer Einkäufer", Name = "C.TE", Value = (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.CLIENT_TECHNICAL_PURCHASING},
        new DataItem(){DisplayName = "Servicetechniker", Name = "C.ST", Value = (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.CLIENT_SERVICETECHNICIAN},
        new DataItem(){DisplayName = "Bediener", Name = "C.A1", Value = (ComboBoxBaseClass.VALUE_LIST)VALUE_LIST.CLIENT_OPERATOR},
        };
    }
    }
