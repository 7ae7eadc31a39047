using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using static valviRel.common_lib.Model.enums;


namespace valviRel.ea1x_support_lib.Model
{

 

    /// <summary>
    /// ParamterTableViewModel data class
    /// </summary>
    [Serializable()]
    class Touch_ParameteringUserControl_DataClass
    {
        public Touch_ParameteringUserControl_DataClass()
        {
           

        }

 

        #region DataGrid Table Visibility

        /// <summary>
        /// DataGrid Channel visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridChannel = System.Windows.Visibility.Visible;

        /// <summary>
        /// DataGrid Parameter Name visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridParameterName = System.Windows.Visibility.Visible;


        /// <summary>
        /// DataGrid Write Enable visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridWriteEnable = System.Windows.Visibility.Visible;


        /// <summary>
        /// DataGrid ParameterType visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridParameterType;


        /// <summary>
        /// DataGrid User Access visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridUserAccess = System.Windows.Visibility.Visible;


        /// <summary>
        /// DataGrid User Access Icon visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridUserAccessIcon;


        /// <summary>
        /// DataGrid Parameter Value visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridParameterValue = System.Windows.Visibility.Visible;


        /// <summary>
        /// DataGrid Unit visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridUnit = System.Windows.Visibility.Visible;


        /// <summary>
        /// DataGrid Order Index visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridOrderIndex;


        /// <summary>
        /// DataGrid Index visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridIndex;


        /// <summary>
        /// DataGrid Lower Limit visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridLowerLimit;


        /// <summary>
        /// DataGrid Upper Limit visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridUpperLimit;

        /// <summary>
        /// TextBox Filter String visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityTextBoxFilterString;


        /// <summary>
        /// DataGrid AccessLevel visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridAccessLevel;


        /// <summary>
        /// DataGrid Access visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridAccess;


        /// <summary>
        /// DataGrid Limits OK visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridLimitOK;


        /// <summary>
        /// DataGrid Mark Item visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridMarkItem;


        /// <summary>
        /// DataGrid Path  visibility
        /// </summary>
        public System.Windows.Visibility _VisibilityDataGridPath;


        #endregion


        #region Selected Item of the Left and Right DataGrid

        /// <summary>
        /// The selected Datagrid Item 
        /// </summary>
        public DataGridItem _ActivDataItem = null;


        /// <summary>
        /// The selected UsergroupIndex 
        /// </summary>
        public int _UserGroupIndex = 0;

        /// <summary>
        /// _ActiveDataGridItem 
        /// </summary>
        public DataGridItem _ActiveDataGridItem;


        /// <summary>
        /// Help text visibility
        /// </summary>
        public bool _HelpTextVisibility = false;


        #endregion


        #region Left Side


        /// <summary>
        /// Current ViewMode
        /// </summary>
        public ParameteringUserControlViewModel.VIEW_MODES _ParameterViewMode_Left;

        /// <summary>
        /// Current Dategrid Scroll Value
        /// </summary>
        public double _DataGridVerticalOffset_Left;

        /// <summary>
        /// Current DatagridResetVerticalOffset Value
        /// </summary>
        public bool _DataGridResetVerticalOffset_Left = false;


        /// <summary>
        /// To Keep the Verticaloffset of the DataGrid that no autoscroll will happen
        /// </summary>
        public bool _DataGridKeepVerticalOffset_Left = false;


        /// <summary>
        /// Current ParameterInfoText
        /// </summary>
        public String _ParameterInfoText_Left;



        // INPUT TYPE VISIBILITIES
        /// <summary>
        /// Current NumberinputEditorVisibility
        /// </summary>
        public bool _Visibility_NumberInput_Left;

        /// <summary>
        /// Current ListviewinputEditorVisibility 
        /// </summary>
        public bool _Visibility_ListViewInput_Left;

        /// <summary>
        /// Current SwitchinputEditorVisibility
        /// </summary>
        public bool _Visibility_SwitchInput_Left;

        /// <summary>
        /// Current TextinputEditorVisibility
        /// </summary>
        public bool _Visibility_TextInput_Left;

        /// <summary>
        /// Current TableinputEditorVisibility
        /// </summary>
        public bool _Visibility_TableInput_Left;

        /// <summary>
        /// Current ConfrimButtonsVisibility
        /// </summary>
        public bool _Visibility_ConfirmButtons_Left;



        /// <summary>
        /// Current inputstring string in ResetClick
        /// </summary>
        public string _ResetInputvalueString_Left;

        /// <summary>
        /// Current parameter value list
        /// </summary>
        public ObservableCollection<string> _ParameterValueList_Left;

        /// <summary>
        /// Current Max possible value
        /// </summary>
        public string _ParameterMaxValue_Left;

        /// <summary>
        /// Current Min possible value
        /// </summary>
        public string _ParameterMinValue_Left;

        /// <summary>
        /// _ParameterLabelIntervall
        /// </summary>
        public double _ParameterLabelIntervall_Left;

        /// <summary>
        /// Current Unit of the Parameter
        /// </summary>
        public String _ParameterInputUnit_Left;

        /// <summary>
        /// Current DecimalInputValue
        /// </summary>
        public String _ParameterInputValueNumber_Left;

        /// <summary>
        /// Current String InputValue
        /// </summary>
        public String _ParameterInputValueString_Left;


        /// <summary>
        /// Current ComboBox InputValue
        /// </summary>
        public String _ParameterInputValueComboBox_Left;

        /// <summary>
        /// Current Boolean InputValue
        /// </summary>
        public bool _ParameterInputValueBoolean_Left;



        /// <summary>
        /// DataSource for TableInput
        /// </summary>
        public IEnumerable<TableItem> _TableInputDataSource_Left;


        public TouchDefinesClass.EDIT_TYPE_LIST _EditType_Left;


        public bool _EditorInputValid_Left;

        public string _EditorInput_Left;

        /// <summary>
        /// Search Text
        /// </summary>
        public string _SearchTextLeft;



        public VIEWS _ConnectedParameterWindow = VIEWS.NONE;


        public System.Windows.Visibility _VisibiliySubMenuDataGridLeft = System.Windows.Visibility.Collapsed;


        #endregion


        #region Right Side



        /// <summary>
        /// Current ViewMode
        /// </summary>
        public ParameteringUserControlViewModel.VIEW_MODES _ParameterViewMode_Right;

        /// <summary>
        /// Current Dategrid Scroll Value
        /// </summary>
        public double _DataGridVerticalOffset_Right;

        /// <summary>
        /// Current DatagridResetVerticalOffset Value
        /// </summary>
        public bool _DataGridResetVerticalOffset_Right = false;


        /// <summary>
        /// To Keep the Verticaloffset of the DataGrid that no autoscroll will happen
        /// </summary>
        public bool _DataGridKeepVerticalOffset_Right = false;



        /// <summary>
        /// Current ParameterInfoText
        /// </summary>
        public String _ParameterInfoText_Right;



        // INPUT TYPE VISIBILITIES
        /// <summary>
        /// Current NumberinputEditorVisibility
        /// </summary>
        public bool _Visibility_NumberInput_Right;

        /// <summary>
        /// Current ListviewinputEditorVisibility 
        /// </summary>
        public bool _Visibility_ListViewInput_Right;

        /// <summary>
        /// Current SwitchinputEditorVisibility
        /// </summary>
        public bool _Visibility_SwitchInput_Right;

        /// <summary>
        /// Current TextinputEditorVisibility
        /// </summary>
        public bool _Visibility_TextInput_Right;

        /// <summary>
        /// Current TableinputEditorVisibility
        /// </summary>
        public bool _Visibility_TableInput_Right;

        /// <summary>
        /// Current ConfrimButtonsVisibility
        /// </summary>
        public bool _Visibility_ConfirmButtons_Right;



        /// <summary>
        /// Current inputstring string in ResetClick
        /// </summary>
        public string _ResetInputvalueString_Right;

        /// <summary>
        /// Current parameter value list
        /// </summary>
        public ObservableCollection<string> _ParameterValueList_Right;

        /// <summary>
        /// Current Max possible value
        /// </summary>
        public string _ParameterMaxValue_Right;

        /// <summary>
        /// Current Min possible value
        /// </summary>
        public string _ParameterMinValue_Right;

        /// <summary>
        /// _ParameterLabelIntervall
        /// </summary>
        public double _ParameterLabelIntervall_Right;

        /// <summary>
        /// Current Unit of the Parameter
        /// </summary>
        public String _ParameterInputUnit_Right;

        /// <summary>
        /// Current DecimalInputValue
        /// </summary>
        public String _ParameterInputValueNumber_Right;

        /// <summary>
        /// Current String InputValue
        /// </summary>
        public String _ParameterInputValueString_Right;


        /// <summary>
        /// Current ComboBox InputValue
        /// </summary>
        public String _ParameterInputValueComboBox_Right;

        /// <summary>
        /// Current Boolean InputValue
        /// </summary>
        public bool _ParameterInputValueBoolean_Right;



        /// <summary>
        /// DataSource for TableInput
        /// </summary>
        public IEnumerable<TableItem> _TableInputDataSource_Right;


        public TouchDefinesClass.EDIT_TYPE_LIST _EditType_Right;


        public bool _EditorInputValid_Right;

        public string _EditorInput_Right;

        public string _SearchTextRight;



        public System.Windows.Visibility _VisibiliySubMenuDataGridRight = System.Windows.Visibility.Collapsed;


        #endregion


    }

}
