/*
 * Keeps the state of a parameter-editing user control so it can be saved and restored. The first
 * class holds display, menu and per-pane editor fields for a left and a right pane. Its
 * GetObjectData writes each field under a key equal to the field's name, and its private
 * constructor reads every key back with the matching typed getter. The two methods therefore form
 * a pair that must list the same keys with compatible types. The second class tracks which
 * side-menu tree item and parameter are selected; picking a different menu item drops the
 * parameter selection and raises a scroll-reset flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.de90_support_lib.Model;

namespace valviRel.de90_support_lib.Model
{
    /// <summary>
    /// Implements ISerializable, so the formatter calls GetObjectData on save and the private
    /// constructor on load instead of copying fields itself. A key that is missing from the stored
    /// data makes the typed getters throw SerializationException. So a new field needs an AddValue
    /// in GetObjectData and a read in the constructor, and data saved before the key existed will
    /// then fail to load.
    /// </summary>
    [Serializable()]
    public class DE90_ParameteringUserControl_DataClass : ISerializable
    {
// Display Data
#region Display
        public System.Windows.Visibility _VisibilityDataGridChannel,
                                         _VisibilityDataGridParameterName,
                                         _VisibilityDataGridWriteEnable,
                                         _VisibilityDataGridParameterType,
                                         _VisibilityDataGridUserAccess,
                                         _VisibilityDataGridUserAccessIcon,
                                         _VisibilityDataGridParameterValue,
                                         _VisibilityDataGridUnit,
                                         _VisibilityDataGridOrderIndex,
                                         _VisibilityDataGridIndex,
                                         _VisibilityDataGridLowerLimit,
                                         _VisibilityDataGridUpperLimit,
                                         _VisibilityTextBoxFilterString,
                                         _VisibilityDataGridAccessLevel,
                                         _VisibilityDataGridAccess,
                                         _VisibilityDataGridLimitOK,
                                         _VisibilityDataGridMarkItem,
                                         _VisibilityDataGridPath;
        /// <summary>
        /// These are the only Display fields with an initializer, so a freshly built instance
        /// starts with both submenus Collapsed. They are saved and restored inside the Menu Left
        /// and Menu Right regions of the two serialization methods, not with the other Display
        /// fields.
        /// </summary>
        public System.Windows.Visibility _VisibiliySubMenuDataGridLeft = System.Windows.Visibility.Collapsed,
                                         _VisibiliySubMenuDataGridRight = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// Stored as an object graph entry, so the formatter must be able to serialize the
        /// DataGridItem instance (or null) held here.
        /// </summary>
        public DataGridItem _ActivDataItem;
#endregion
// User Group Constraints
#region User Group Constraints
        public int _UserGroupIndex;
#endregion
// Menu
#region Menu
        public DataGridItem _ActiveDataGridItem;
        /// <summary>
        /// A plain flag saved with GetBoolean/AddValue; a new instance starts with false.
        /// </summary>
        public bool _HelpTextVisibility;
        /// <summary>
        /// Defaults to UNDEFINED for new instances. On save the enum value is added as is, and on
        /// load it is read with GetInt32 and cast back, so the numeric values of the VIEWS members
        /// must stay the same between saving and loading.
        /// </summary>
        public valviRel.common_lib.Model.enums.VIEWS _ConnectedParameterWindow = common_lib.Model.enums.VIEWS.UNDEFINED;
#endregion
// Menu Left
#region Menu Left
        public DE90_ParameteringUserControlViewModel.VIEW_MODES _ParameterViewMode_Left;
        /// <summary>
        /// Saved scroll position of the left grid, stored as a double together with the two flags
        /// below so that a restore brings back the same offset.
        /// </summary>
        public double _DataGridVerticalOffset_Left;
        /// <summary>
        /// Saved independently of the offset; no logic here combines it with the offset or the keep
        /// flag.
        /// </summary>
        public bool _DataGridResetVerticalOffset_Left;
        /// <summary>
        /// Restored as a plain boolean; any meaning given to its combination with the reset flag
        /// lies outside this class.
        /// </summary>
        public bool _DataGridKeepVerticalOffset_Left;

        /// <summary>
        /// One boolean per input editor kind of the left pane, plus the confirm buttons. They are
        /// stored and restored separately, and nothing in this class keeps only one of them true.
        /// </summary>
        public bool _Visibility_NumberInput_Left,
                        _Visibility_ListViewInput_Left,
                        _Visibility_SwitchInput_Left,
                        _Visibility_TextInput_Left,
                        _Visibility_TableInput_Left,
                        _Visibility_FlagsInput_Left,
                        _Visibility_ConfirmButtons_Left;

        /// <summary>
        /// Saved with AddValue and read with GetString, so a null here comes back as null.
        /// </summary>
        public string _ResetInputvalueString_Left;
        /// <summary>
        /// Stored as one object entry; the whole collection with its strings is serialized, and a
        /// null reference round-trips as null.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> _ParameterValueList_Left;
        /// <summary>
        /// The limits are kept as text; no numeric parsing or range check happens in this class.
        /// </summary>
        public string _ParameterMaxValue_Left;
        public string _ParameterMinValue_Left;
        /// <summary>
        /// Stored as a double and read with GetDouble; no validation such as rejecting zero is done
        /// here.
        /// </summary>
        public double _ParameterLabelIntervall_Left;
        public string _ParameterInputUnit_Left;
        public string _ParameterInputValueNumber_Left;
        public string _ParameterInputValueString_Left;
        public string _ParameterInputValueComboBox_Left;
        public bool _ParameterInputValueBoolean_Left;
        public string _ParameterInputValueFlags_Left;
        /// <summary>
        /// Declared as an interface, so what gets serialized is the concrete collection object
        /// assigned here. On load, GetValue returns that object and checks it against
        /// IEnumerable&lt;TableItem&gt;.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TableItem> _TableInputDataSource_Left;
        /// <summary>
        /// Saved as the enum value and read back through GetInt32 plus a cast, like the other enum
        /// fields, so its numeric values must stay stable.
        /// </summary>
        public DE90_ParameterDefine.EDIT_TYPE_LIST _EditType_Left;
        /// <summary>
        /// Restored as stored; validity is not recomputed from the editor input on load.
        /// </summary>
        public bool _EditorInputValid_Left;
        public string _EditorInput_Left;
        /// <summary>
        /// Free text for the left pane's search, kept as a string and null-preserving through save
        /// and load.
        /// </summary>
        public string _SearchTextLeft;
#endregion
// Menu Right
#region Menu Right
        public DE90_ParameteringUserControlViewModel.VIEW_MODES _ParameterViewMode_Right;
        /// <summary>
        /// Mirrors the left-pane block: the same kinds of fields with the _Right suffix, written
        /// and read in the same order within their own regions.
        /// </summary>
        public double _DataGridVerticalOffset_Right;
        public bool _DataGridResetVerticalOffset_Right;
        public bool _DataGridKeepVerticalOffset_Right;
        /// <summary>
        /// Unlike the other right-pane fields, this one has no _Left counterpart.
        /// </summary>
        public string _ParameterInfoText_Right;

        /// <summary>
        /// Same seven independent editor and confirm flags as the left pane, for the right pane.
        /// </summary>
        public bool _Visibility_NumberInput_Right,
                        _Visibility_ListViewInput_Right,
                        _Visibility_SwitchInput_Right,
                        _Visibility_TextInput_Right,
                        _Visibility_TableInput_Right,
                        _Visibility_FlagsInput_Right,
                        _Visibility_ConfirmButtons_Right;

        public string _ResetInputvalueString_Right;
        /// <summary>
        /// Serialized as a whole object entry, exactly like the left-pane list.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> _ParameterValueList_Right;
        public string _ParameterMaxValue_Right;
        public string _ParameterMinValue_Right;
        public double _ParameterLabelIntervall_Right;
        public string _ParameterInputUnit_Right;
        public string _ParameterInputValueNumber_Right;
        public string _ParameterInputValueString_Right;
        public string _ParameterInputValueComboBox_Right;
        public bool _ParameterInputValueBoolean_Right;
        public string _ParameterInputValueFlags_Right;
        /// <summary>
        /// As on the left, the concrete collection behind the interface is what the formatter
        /// stores.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TableItem> _TableInputDataSource_Right;
        /// <summary>
        /// Enum stored as its value and read back as Int32 before the cast.
        /// </summary>
        public DE90_ParameterDefine.EDIT_TYPE_LIST _EditType_Right;
        public bool _EditorInputValid_Right;
        public string _EditorInput_Right;
        public string _SearchTextRight;
#endregion

        /// <summary>
        /// Leaves every field at its default except the two submenu visibilities and the connected
        /// window, which take their initializers.
        /// </summary>
        public DE90_ParameteringUserControl_DataClass(){ }
        /// <summary>
        /// Called by the formatter during deserialization; being private, it is reached only
        /// through that reflection path. Field initializers still run before this body, but every
        /// field with an initializer is overwritten below from the stored data.
        /// </summary>
        private DE90_ParameteringUserControl_DataClass(SerializationInfo info, StreamingContext context)
        {
            // A null info stops construction with an ArgumentException whose message is "info".
            if (info == null)
                throw new System.ArgumentException("info");

#region Display
            // Visibility is a struct, so GetValue returns a boxed value that is cast back; each
            // key must match the name used in GetObjectData.
            _VisibilityDataGridChannel = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridChannel", typeof(System.Windows.Visibility));
            _VisibilityDataGridParameterName = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridParameterName", typeof(System.Windows.Visibility));
            _VisibilityDataGridWriteEnable = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridWriteEnable", typeof(System.Windows.Visibility));
            _VisibilityDataGridParameterType = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridParameterType", typeof(System.Windows.Visibility));
            _VisibilityDataGridUserAccess = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridUserAccess", typeof(System.Windows.Visibility));
            _VisibilityDataGridUserAccessIcon = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridUserAccessIcon", typeof(System.Windows.Visibility));
            _VisibilityDataGridParameterValue = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridParameterValue", typeof(System.Windows.Visibility));
            _VisibilityDataGridUnit = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridUnit", typeof(System.Windows.Visibility));
            _VisibilityDataGridOrderIndex = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridOrderIndex", typeof(System.Windows.Visibility));
            _VisibilityDataGridIndex =  (System.Windows.Visibility)info.GetValue("_VisibilityDataGridIndex", typeof(System.Windows.Visibility));
            _VisibilityDataGridLowerLimit =  (System.Windows.Visibility)info.GetValue("_VisibilityDataGridLowerLimit", typeof(System.Windows.Visibility));
            _VisibilityDataGridUpperLimit =  (System.Windows.Visibility)info.GetValue("_VisibilityDataGridUpperLimit", typeof(System.Windows.Visibility));
            _VisibilityTextBoxFilterString = (System.Windows.Visibility)info.GetValue("_VisibilityTextBoxFilterString", typeof(System.Windows.Visibility));
            _VisibilityDataGridAccessLevel = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridAccessLevel", typeof(System.Windows.Visibility));
            _VisibilityDataGridAccess = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridAccess", typeof(System.Windows.Visibility));
            _VisibilityDataGridLimitOK = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridLimitOK", typeof(System.Windows.Visibility));
            _VisibilityDataGridMarkItem = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridMarkItem", typeof(System.Windows.Visibility));
            _VisibilityDataGridPath = (System.Windows.Visibility)info.GetValue("_VisibilityDataGridPath", typeof(System.Windows.Visibility));
            // GetValue asks for a DataGridItem, so the stored object must be of that type or null.
            _ActivDataItem = (DataGridItem)info.GetValue("_ActivDataItem", typeof(DataGridItem));
#endregion
#region User Group Constraints
            // Int32 read with no range check; any stored index is accepted.
            _UserGroupIndex = info.GetInt32("_UserGroupIndex");
#endregion
#region Menu
            // Read as Int32 although it was added as a VIEWS value; SerializationInfo converts the
            // stored value, and the cast restores the enum.
            _ConnectedParameterWindow = (common_lib.Model.enums.VIEWS)info.GetInt32("_ConnectedParameterWindow");
            _ActiveDataGridItem = (DataGridItem)info.GetValue("_ActiveDataGridItem", typeof(DataGridItem));
            _HelpTextVisibility = info.GetBoolean("_HelpTextVisibility");
#endregion

#region Menu Left
            // Enum stored by GetObjectData as its own type and read here as Int32, then cast back
            // to VIEW_MODES.
            _ParameterViewMode_Left = (DE90_ParameteringUserControlViewModel.VIEW_MODES)info.GetInt32("_ParameterViewMode_Left");
            _DataGridVerticalOffset_Left = info.GetDouble("_DataGridVerticalOffset_Left");
            _DataGridResetVerticalOffset_Left = info.GetBoolean("_DataGridResetVerticalOffset_Left");
            _DataGridKeepVerticalOffset_Left = info.GetBoolean("_DataGridKeepVerticalOffset_Left");
            // Restores a field declared in the Display region; it is read here because
            // GetObjectData writes it in the Menu Left block.
            _VisibiliySubMenuDataGridLeft = (System.Windows.Visibility)info.GetValue("_VisibiliySubMenuDataGridLeft", typeof(System.Windows.Visibility));

            // The seven flags are read one by one; a missing key for any of them makes GetBoolean
            // throw.
            _Visibility_NumberInput_Left = info.GetBoolean("_Visibility_NumberInput_Left");
            _Visibility_ListViewInput_Left = info.GetBoolean("_Visibility_ListViewInput_Left");
            _Visibility_SwitchInput_Left = info.GetBoolean("_Visibility_SwitchInput_Left");
            _Visibility_TextInput_Left = info.GetBoolean("_Visibility_TextInput_Left");
            _Visibility_TableInput_Left = info.GetBoolean("_Visibility_TableInput_Left");
            _Visibility_FlagsInput_Left = info.GetBoolean("_Visibility_FlagsInput_Left");
            _Visibility_ConfirmButtons_Left = info.GetBoolean("_Visibility_ConfirmButtons_Left");

            // GetString returns null when null was stored, so empty and null strings stay distinct
            // after loading.
            _ResetInputvalueString_Left = info.GetString("_ResetInputvalueString_Left");
            // Cast to the concrete ObservableCollection type, so the stored object must be that
            // type or null.
            _ParameterValueList_Left = (System.Collections.ObjectModel.ObservableCollection<string>)info.GetValue("_ParameterValueList_Left", typeof(System.Collections.ObjectModel.ObservableCollection<string>));
            _ParameterMaxValue_Left = info.GetString("_ParameterMaxValue_Left");
            _ParameterMinValue_Left = info.GetString("_ParameterMinValue_Left");
            _ParameterLabelIntervall_Left = info.GetDouble("_ParameterLabelIntervall_Left");
            _ParameterInputUnit_Left = info.GetString("_ParameterInputUnit_Left");
            _ParameterInputValueNumber_Left = info.GetString("_ParameterInputValueNumber_Left");
            _ParameterInputValueString_Left = info.GetString("_ParameterInputValueString_Left");
            _ParameterInputValueComboBox_Left = info.GetString("_ParameterInputValueComboBox_Left");
            _ParameterInputValueBoolean_Left = info.GetBoolean("_ParameterInputValueBoolean_Left");
            _ParameterInputValueFlags_Left = info.GetString("_ParameterInputValueFlags_Left");
            // Asks for the interface type; whatever concrete collection was saved is returned as
            // long as it implements IEnumerable<TableItem>.
            _TableInputDataSource_Left = (IEnumerable<TableItem>)info.GetValue("_TableInputDataSource_Left", typeof(System.Collections.Generic.IEnumerable<TableItem>));
            // Enum restored through GetInt32 plus cast, matching how the other enum fields are
            // read.
            _EditType_Left = (DE90_ParameterDefine.EDIT_TYPE_LIST)info.GetInt32("_EditType_Left");
            _EditorInputValid_Left = info.GetBoolean("_EditorInputValid_Left");
            _EditorInput_Left = info.GetString("_EditorInput_Left");
            _SearchTextLeft = info.GetString("_SearchTextLeft");
#endregion
#region Menu Right
            // Right-pane block, read with the same getters and casts as the left one.
            _ParameterViewMode_Right = (DE90_ParameteringUserControlViewModel.VIEW_MODES)info.GetInt32("_ParameterViewMode_Right");
            _DataGridVerticalOffset_Right = info.GetDouble("_DataGridVerticalOffset_Right");
            _DataGridResetVerticalOffset_Right = info.GetBoolean("_DataGridResetVerticalOffset_Right");
            _DataGridKeepVerticalOffset_Right = info.GetBoolean("_DataGridKeepVerticalOffset_Right");
            // Restores the right submenu visibility, again outside the Display region.
            _VisibiliySubMenuDataGridRight = (System.Windows.Visibility)info.GetValue("_VisibiliySubMenuDataGridRight", typeof(System.Windows.Visibility));

            _Visibility_NumberInput_Right = info.GetBoolean("_Visibility_NumberInput_Right");
            _Visibility_ListViewInput_Right = info.GetBoolean("_Visibility_ListViewInput_Right");
            _Visibility_SwitchInput_Right = info.GetBoolean("_Visibility_SwitchInput_Right");
            _Visibility_TextInput_Right = info.GetBoolean("_Visibility_TextInput_Right");
            _Visibility_TableInput_Right = info.GetBoolean("_Visibility_TableInput_Right");
            _Visibility_FlagsInput_Right = info.GetBoolean("_Visibility_FlagsInput_Right");
            _Visibility_ConfirmButtons_Right = info.GetBoolean("_Visibility_ConfirmButtons_Right");

            _ResetInputvalueString_Right = info.GetString("_ResetInputvalueString_Right");
            // Same cast as the left list; the stored object must be an
            // ObservableCollection<string> or null.
            _ParameterValueList_Right = (System.Collections.ObjectModel.ObservableCollection<string>)info.GetValue("_ParameterValueList_Right", typeof(System.Collections.ObjectModel.ObservableCollection<string>));
            _ParameterMaxValue_Right = info.GetString("_ParameterMaxValue_Right");
            _ParameterMinValue_Right = info.GetString("_ParameterMinValue_Right");
            _ParameterLabelIntervall_Right = info.GetDouble("_ParameterLabelIntervall_Right");
            _ParameterInputUnit_Right = info.GetString("_ParameterInputUnit_Right");
            _ParameterInputValueNumber_Right = info.GetString("_ParameterInputValueNumber_Right");
            _ParameterInputValueString_Right = info.GetString("_ParameterInputValueString_Right");
            _ParameterInputValueComboBox_Right = info.GetString("_ParameterInputValueComboBox_Right");
            _ParameterInputValueBoolean_Right = info.GetBoolean("_ParameterInputValueBoolean_Right");
            _ParameterInputValueFlags_Right = info.GetString("_ParameterInputValueFlags_Right");
            // Interface-typed read as on the left pane; the concrete collection comes back
            // unchanged in type.
            _TableInputDataSource_Right = (IEnumerable<TableItem>)info.GetValue("_TableInputDataSource_Right", typeof(System.Collections.Generic.IEnumerable<TableItem>));
            _EditType_Right = (DE90_ParameterDefine.EDIT_TYPE_LIST)info.GetInt32("_EditType_Right");
            _EditorInputValid_Right = info.GetBoolean("_EditorInputValid_Right");
            _EditorInput_Right = info.GetString("_EditorInput_Right");
            _SearchTextRight = info.GetString("_SearchTextRight");
#endregion

        }
        /// <summary>
        /// Writes one entry per serialized field, each named after its field. AddValue throws
        /// SerializationException if a name is added twice, so every key must be unique. It must
        /// also be spelled the same here and in the constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
#region Display
            // Visibility values are added as enum structs and read back with GetValue and the same
            // type.
            info.AddValue("_VisibilityDataGridChannel", _VisibilityDataGridChannel);
            info.AddValue("_VisibilityDataGridParameterName", _VisibilityDataGridParameterName);
            info.AddValue("_VisibilityDataGridWriteEnable", _VisibilityDataGridWriteEnable);
            info.AddValue("_VisibilityDataGridParameterType", _VisibilityDataGridParameterType);
            info.AddValue("_VisibilityDataGridUserAccess", _VisibilityDataGridUserAccess);
            info.AddValue("_VisibilityDataGridUserAccessIcon", _VisibilityDataGridUserAccessIcon);
            info.AddValue("_VisibilityDataGridParameterValue", _VisibilityDataGridParameterValue);
            info.AddValue("_VisibilityDataGridUnit", _VisibilityDataGridUnit);
            info.AddValue("_VisibilityDataGridOrderIndex", _VisibilityDataGridOrderIndex);
            info.AddValue("_VisibilityDataGridIndex", _VisibilityDataGridIndex);
            info.AddValue("_VisibilityDataGridLowerLimit", _VisibilityDataGridLowerLimit);
            info.AddValue("_VisibilityDataGridUpperLimit", _VisibilityDataGridUpperLimit);
            info.AddValue("_VisibilityTextBoxFilterString", _VisibilityTextBoxFilterString);
            info.AddValue("_VisibilityDataGridAccessLevel", _VisibilityDataGridAccessLevel);
            info.AddValue("_VisibilityDataGridAccess", _VisibilityDataGridAccess);
            info.AddValue("_VisibilityDataGridLimitOK", _VisibilityDataGridLimitOK);
            info.AddValue("_VisibilityDataGridMarkItem", _VisibilityDataGridMarkItem);
            info.AddValue("_VisibilityDataGridPath", _VisibilityDataGridPath);
            // Adds the object reference; the formatter then serializes that object as part of the
            // graph.
            info.AddValue("_ActivDataItem", _ActivDataItem);
#endregion
#region User Group Constraints
            // Stored as an Int32, matching the GetInt32 read in the constructor.
            info.AddValue("_UserGroupIndex", _UserGroupIndex);
#endregion
#region Menu
            // Added as a VIEWS value but read back with GetInt32, which relies on the enum's
            // numeric value being convertible.
            info.AddValue("_ConnectedParameterWindow", _ConnectedParameterWindow);
            info.AddValue("_ActiveDataGridItem", _ActiveDataGridItem);
            info.AddValue("_HelpTextVisibility", _HelpTextVisibility);
#endregion
#region Menu Left
            // The enum is added as its own type; the constructor's GetInt32 read depends on that
            // conversion.
            info.AddValue("_ParameterViewMode_Left", _ParameterViewMode_Left);
            info.AddValue("_DataGridVerticalOffset_Left", _DataGridVerticalOffset_Left);
            info.AddValue("_DataGridResetVerticalOffset_Left", _DataGridResetVerticalOffset_Left);
            info.AddValue("_DataGridKeepVerticalOffset_Left", _DataGridKeepVerticalOffset_Left);
            // Written in the left-pane block, matching where the constructor reads it.
            info.AddValue("_VisibiliySubMenuDataGridLeft", _VisibiliySubMenuDataGridLeft);

            info.AddValue("_Visibility_NumberInput_Left", _Visibility_NumberInput_Left);
            info.AddValue("_Visibility_ListViewInput_Left", _Visibility_ListViewInput_Left);
            info.AddValue("_Visibility_SwitchInput_Left", _Visibility_SwitchInput_Left);
            info.AddValue("_Visibility_TextInput_Left", _Visibility_TextInput_Left);
            info.AddValue("_Visibility_TableInput_Left", _Visibility_TableInput_Left);
            info.AddValue("_Visibility_FlagsInput_Left", _Visibility_FlagsInput_Left);
            info.AddValue("_Visibility_ConfirmButtons_Left", _Visibility_ConfirmButtons_Left);

            info.AddValue("_ResetInputvalueString_Left", _ResetInputvalueString_Left);
            // Passes the collection reference; its strings are serialized with it.
            info.AddValue("_ParameterValueList_Left", _ParameterValueList_Left);
            info.AddValue("_ParameterMaxValue_Left", _ParameterMaxValue_Left);
            info.AddValue("_ParameterMinValue_Left", _ParameterMinValue_Left);
            info.AddValue("_ParameterLabelIntervall_Left", _ParameterLabelIntervall_Left);
            info.AddValue("_ParameterInputUnit_Left", _ParameterInputUnit_Left);
            info.AddValue("_ParameterInputValueNumber_Left", _ParameterInputValueNumber_Left);
            info.AddValue("_ParameterInputValueString_Left", _ParameterInputValueString_Left);
            info.AddValue("_ParameterInputValueComboBox_Left", _ParameterInputValueComboBox_Left);
            info.AddValue("_ParameterInputValueBoolean_Left", _ParameterInputValueBoolean_Left);
            info.AddValue("_ParameterInputValueFlags_Left", _ParameterInputValueFlags_Left);
            // Adds whatever concrete collection the interface field holds at save time.
            info.AddValue("_TableInputDataSource_Left", _TableInputDataSource_Left);
            // The enum is added as its own type and restored through GetInt32.
            info.AddValue("_EditType_Left", _EditType_Left);
            info.AddValue("_EditorInputValid_Left", _EditorInputValid_Left);
            info.AddValue("_EditorInput_Left", _EditorInput_Left);
            info.AddValue("_SearchTextLeft", _SearchTextLeft);
#endregion
#region Menu Right
            // Right-pane block written in the same order and with the same key scheme as the left.
            info.AddValue("_ParameterViewMode_Right", _ParameterViewMode_Right);
            info.AddValue("_DataGridVerticalOffset_Right", _DataGridVerticalOffset_Right);
            info.AddValue("_DataGridResetVerticalOffset_Right", _DataGridResetVerticalOffset_Right);
            info.AddValue("_DataGridKeepVerticalOffset_Right", _DataGridKeepVerticalOffset_Right);
            // Right submenu visibility, kept in the right-pane block to match the read side.
            info.AddValue("_VisibiliySubMenuDataGridRight", _VisibiliySubMenuDataGridRight);

            info.AddValue("_Visibility_NumberInput_Right", _Visibility_NumberInput_Right);
            info.AddValue("_Visibility_ListViewInput_Right", _Visibility_ListViewInput_Right);
            info.AddValue("_Visibility_SwitchInput_Right", _Visibility_SwitchInput_Right);
            info.AddValue("_Visibility_TextInput_Right", _Visibility_TextInput_Right);
            info.AddValue("_Visibility_TableInput_Right", _Visibility_TableInput_Right);
            info.AddValue("_Visibility_FlagsInput_Right", _Visibility_FlagsInput_Right);
            info.AddValue("_Visibility_ConfirmButtons_Right", _Visibility_ConfirmButtons_Right);

            info.AddValue("_ResetInputvalueString_Right", _ResetInputvalueString_Right);
            // Collection reference added whole, like its left counterpart.
            info.AddValue("_ParameterValueList_Right", _ParameterValueList_Right);
            info.AddValue("_ParameterMaxValue_Right", _ParameterMaxValue_Right);
            info.AddValue("_ParameterMinValue_Right", _ParameterMinValue_Right);
            info.AddValue("_ParameterLabelIntervall_Right", _ParameterLabelIntervall_Right);
            info.AddValue("_ParameterInputUnit_Right", _ParameterInputUnit_Right);
            info.AddValue("_ParameterInputValueNumber_Right", _ParameterInputValueNumber_Right);
            info.AddValue("_ParameterInputValueString_Right", _ParameterInputValueString_Right);
            info.AddValue("_ParameterInputValueComboBox_Right", _ParameterInputValueComboBox_Right);
            info.AddValue("_ParameterInputValueBoolean_Right", _ParameterInputValueBoolean_Right);
            info.AddValue("_ParameterInputValueFlags_Right", _ParameterInputValueFlags_Right);
            // The concrete collection behind the interface is what gets serialized.
            info.AddValue("_TableInputDataSource_Right", _TableInputDataSource_Right);
            info.AddValue("_EditType_Right", _EditType_Right);
            info.AddValue("_EditorInputValid_Right", _EditorInputValid_Right);
            info.AddValue("_EditorInput_Right", _EditorInput_Right);
            info.AddValue("_SearchTextRight", _SearchTextRight);
#endregion
        }
    }

    /// <summary>
    /// Marked serializable without ISerializable, so the formatter copies all fields, including the
    /// private ones below. The referenced menu, grid and parameter objects must therefore also be
    /// serializable by that formatter.
    /// </summary>
    [Serializable()]
    public class DE90_SelectedParameterItem_DataClass
    {
        /// <summary>
        /// Backing field for the grid row that goes with the selected parameter; it is set only
        /// through its property or SetSelectedParameterItem.
        /// </summary>
        DataGridItem _SelectedDataGridItem;
        /// <summary>
        /// Starts false and becomes true when a different menu item is chosen; nothing in this
        /// class clears it again.
        /// </summary>
        bool _DataGridResetVerticalOffset = false;
        /// <summary>
        /// Changed only through the property setter, which ignores null and the value already held.
        /// </summary>
        DE90_TreeMenuItem _SelectedSideMenuItem;
        DE90_ParameterItem _SelectedParameterItem;


        /// <summary>
        /// Sends the argument through the property setter, so a non-null item also sets the reset
        /// flag and clears the parameter. With a null argument nothing is assigned, leaving the
        /// item null and the flag false.
        /// </summary>
        public DE90_SelectedParameterItem_DataClass(DE90_TreeMenuItem tm_item)
        {
            SelectedSideMenuItem = tm_item; // Important! need to use the property setter...
        }

        /// <summary>
        /// Plain read and write with no side effects; selecting a new menu item does not clear it.
        /// </summary>
        public DataGridItem SelectedDataGridItem
        {
            get { return _SelectedDataGridItem; }
            set
            {
                _SelectedDataGridItem = value;
            }
        }
        /// <summary>
        /// Has no side effects; setting it to false here is the only way shown to clear the flag
        /// after a menu change.
        /// </summary>
        public bool DataGridResetVerticalOffset
        {
            get { return _DataGridResetVerticalOffset; }
            set
            {
                _DataGridResetVerticalOffset = value;
            }
        }
        /// <summary>
        /// Changing the side-menu item resets the dependent selection. The setter ignores null and
        /// the current value, so re-selecting the same item keeps the parameter selection and
        /// leaves the reset flag as it is.
        /// </summary>
        public DE90_TreeMenuItem SelectedSideMenuItem
        {
            get { return _SelectedSideMenuItem; }
            set
            {
                // Both conditions must hold; a null value or the item already held leaves all
                // state unchanged.
                if( (value != null) && (_SelectedSideMenuItem != value) )
                {
                    _SelectedSideMenuItem = value;
                    // Marks that the grid scroll position should be reset because the menu item
                    // changed; the flag stays true until set false through its property.
                    this.DataGridResetVerticalOffset = true;
                    // Drops the parameter picked under the previous menu item so it cannot remain
                    // selected under the new one. The selected grid item is left as it was.
                    this.SelectedParameterItem = null;
                }
            }
        }
        /// <summary>
        /// Public read only; code outside the class and its subclasses changes it through
        /// SetSelectedParameterItem.
        /// </summary>
        public DE90_ParameterItem SelectedParameterItem
        {
            get { return _SelectedParameterItem; }
            protected set
            {
                    _SelectedParameterItem = value;
            }
        }
        /// <summary>
        /// Sets the parameter and its grid row together, without touching the menu item or the
        /// reset flag. Null is accepted for either argument.
        /// </summary>
        public void SetSelectedParameterItem(DE90_ParameterItem param, DataGridItem dgi)
        {
            this.SelectedParameterItem = param;
            this.SelectedDataGridItem = dgi;
        }

        /// <summary>
        /// Takes the path from the selected menu item. For example, an instance built with a null
        /// tree item has no selection, so this returns an empty string rather than null.
        /// </summary>
        public string ParameterPath
        {
            get
            {
                if (_SelectedSideMenuItem != null)
                {
                    return _SelectedSideMenuItem.MenuPath;
                }
                return "";
            }
        }

    }

}
