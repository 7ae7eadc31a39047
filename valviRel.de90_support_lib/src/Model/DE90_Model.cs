/*
 * Manages two independent parameter data sets, left and right, which share one parameter
 * definition loaded from the configured define file, plus a tree menu for each side.
 * Whole-document operations (new, open, save) take a view and act on the left set, the right set
 * or both; TABLE_VIEW_LEFT_RIGHT always handles left first. Several members do not use the local
 * arrays but go through the DE90_ParameteringUserControlViewModel resolved from the service
 * locator, so that locator must be configured before deserialization, DataValid, NewDocument or
 * Connected are used. Cloud data buffers are decrypted, split into blank-line-separated groups and
 * handed to a data set as a record instead of a file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using valviRel.common_lib.Model;
using valviRel.Utilities;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using System.Runtime.Serialization;
using valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.DeviceInfo;
using Cloud;


namespace valviRel.de90_support_lib.Model
{
    [Serializable]
    public class DE90_Model : ISerializable
    {
        #region members
        public readonly static string[] VALID_DEVICE_TYPES = { "DE90", "FT90", "PIS3190", "DE91", "DD90" };
        public static int MAX_INPUT_CHANNEL = 3;

        private DE90_ParameterDefine MyParameterDefine = new DE90_ParameterDefine(null);
        /// <summary>
        /// Both two-element arrays are indexed by casting the view, so only TABLE_VIEW_LEFT and
        /// TABLE_VIEW_RIGHT may be used as indices; every accessor checks the view before indexing,
        /// except SetParameterData and NewTreeMenu's return.
        /// </summary>
        private DE90_Parameter_DataClass[] MyParameterData = new DE90_Parameter_DataClass[2] { null,null };
        private DE90_TreeMenu[] MyTreeMenu = new DE90_TreeMenu[2] { null, null };
        public enums.VIEWS _SelectedParameterWindow = (enums.VIEWS)(-1);
        public string _gridFilterString_Left;
        public string _gridFilterString_Right;
        
        int _AccessLevelIndex;
        private DE90_TreeMenuItem _SelectedItemTreeMenuLeft;
        private DE90_TreeMenuItem _SelectedItemTreeMenuRight;
        #endregion

        #region Serialization
        /// <summary>
        /// Saves filters, both data sets, the selected view and the define; tree menus and selected
        /// tree items are not saved and must be rebuilt with BuildTreeMenu after loading.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("AccLevel", AccessLevelIndex);
            info.AddValue("Filter_Left", _gridFilterString_Left);
            info.AddValue("Filter_Right", _gridFilterString_Right);
            info.AddValue("ParameterData_Left", MyParameterData[0], typeof(DE90_Parameter_DataClass));
            info.AddValue("ParameterData_Right", MyParameterData[1], typeof(DE90_Parameter_DataClass));
            info.AddValue("SelectedView", _SelectedParameterWindow);
            info.AddValue("DE90_ParameterDefine", this.MyParameterDefine, typeof(DE90_ParameterDefine));
        }

        /// <summary>
        /// Field initializers still run before this body, so MyParameterDefine is first created
        /// with a null path and then replaced by the stored one. Assigning AccessLevelIndex goes
        /// through its setter and therefore updates the login user class.
        /// </summary>
        private DE90_Model(SerializationInfo info, StreamingContext context)
        {
            AccessLevelIndex = (int)info.GetValue("AccLevel", typeof(int));
            _gridFilterString_Left = (string)info.GetValue("Filter_Left", typeof(string));
            _gridFilterString_Right = (string)info.GetValue("Filter_Right", typeof(string));
            MyParameterData[(int)enums.VIEWS.TABLE_VIEW_LEFT] = (DE90_Parameter_DataClass)info.GetValue("ParameterData_Left", typeof(DE90_Parameter_DataClass));
            MyParameterData[(int)enums.VIEWS.TABLE_VIEW_RIGHT] = (DE90_Parameter_DataClass)info.GetValue("ParameterData_Right", typeof(DE90_Parameter_DataClass));
            _SelectedParameterWindow = (enums.VIEWS)info.GetValue("SelectedView", typeof(enums.VIEWS));
            MyParameterDefine = (DE90_ParameterDefine)info.GetValue("DE90_ParameterDefine", typeof(DE90_ParameterDefine));

            // Resolve 'DE90_ParameteringUserControlViewModel' from the ServiceLocator instead of casting it from info.GetValue(...)
            this.GetParameteringUserControlViewModel().SelectedParameterWindow = _SelectedParameterWindow;
        }
        #endregion

        #region Model
        public DE90_Model()
        {
            // The define must exist before NewData, because each data set is built against it.
            MyParameterDefine = new DE90_ParameterDefine(Application_Settings.Settings.ParameterDefineFileDE90);
            this.NewData(enums.VIEWS.TABLE_VIEW_LEFT_RIGHT);
        }
        // end of method DE90_Model

        /*
        **  Service method to query low level members
        */
        public DE90_TreeMenu GetTreeMenu(enums.VIEWS view)
        {
            // Any view other than LEFT or RIGHT, including TABLE_VIEW_LEFT_RIGHT, yields null.
            DE90_TreeMenu treeMenu = null;

            if (view == enums.VIEWS.TABLE_VIEW_LEFT)
                { treeMenu = this.MyTreeMenu[(int)enums.VIEWS.TABLE_VIEW_LEFT]; }

            if (view == enums.VIEWS.TABLE_VIEW_RIGHT)
                { treeMenu = this.MyTreeMenu[(int)enums.VIEWS.TABLE_VIEW_RIGHT]; }

            return treeMenu;
        }

        public DE90_TreeMenu NewTreeMenu(enums.VIEWS view)
        {
            // A fresh menu replaces any earlier one for that side; nothing is merged.
            if ((view == enums.VIEWS.TABLE_VIEW_LEFT) || (view == enums.VIEWS.TABLE_VIEW_RIGHT))
                { this.MyTreeMenu[(int)view] = new DE90_TreeMenu(this, view); }

            return this.MyTreeMenu[(int)view];
        }

        public void NewData(enums.VIEWS view)
        {
            // Each side gets its own new DeviceInfoClass, so the two sets never share device info;
            // TABLE_VIEW_LEFT_RIGHT resets both.
            if ((view == enums.VIEWS.TABLE_VIEW_LEFT) || (view == enums.VIEWS.TABLE_VIEW_LEFT_RIGHT))
                this.MyParameterData[(int)enums.VIEWS.TABLE_VIEW_LEFT] = new DE90_Parameter_DataClass(new DeviceInfoClass(), this.MyParameterDefine, enums.VIEWS.TABLE_VIEW_LEFT);

            if ((view == enums.VIEWS.TABLE_VIEW_RIGHT) || (view == enums.VIEWS.TABLE_VIEW_LEFT_RIGHT))
                this.MyParameterData[(int)enums.VIEWS.TABLE_VIEW_RIGHT] = new DE90_Parameter_DataClass(new DeviceInfoClass(), this.MyParameterDefine, enums.VIEWS.TABLE_VIEW_RIGHT);
        }

        public DE90_Parameter_DataClass GetParameterData(enums.VIEWS view)
        {
            if ((view == enums.VIEWS.TABLE_VIEW_LEFT) || (view == enums.VIEWS.TABLE_VIEW_RIGHT))
            {
                return this.MyParameterData[(int)view];
            }

            return null;
        }

        public void SetParameterData(enums.VIEWS view, DE90_Parameter_DataClass data)
        {
            // The view is used directly as the array index without the LEFT/RIGHT check the other
            // accessors apply.
            this.MyParameterData[(int)view] = data;
        }


        public bool DataValid(enums.VIEWS view)
        {
            // Validity is read from the view model's copy of the data, not from MyParameterData; a
            // missing view model or missing data counts as invalid.
            DE90_ParameteringUserControlViewModel COMPoundsplitter = GetParameteringUserControlViewModel();
            if (COMPoundsplitter != null)
            {
                DE90_Parameter_DataClass OtherParameterData = COMPoundsplitter.GetData(view);
                if (OtherParameterData != null)
                {
                    return OtherParameterData.DataValid;
                }
            }

            return false;
        }


        public void NewDocument(enums.VIEWS view)
        {
            // Clearing is delegated to the view model per side, then both windows are refreshed
            // even when only one side was reset.
            DE90_ParameteringUserControlViewModel COMPoundsplitter = GetParameteringUserControlViewModel();

            if ((view == enums.VIEWS.TABLE_VIEW_LEFT) || (view == enums.VIEWS.TABLE_VIEW_LEFT_RIGHT))
                COMPoundsplitter.NewData(enums.VIEWS.TABLE_VIEW_LEFT);

            if ((view == enums.VIEWS.TABLE_VIEW_RIGHT) || (view == enums.VIEWS.TABLE_VIEW_LEFT_RIGHT))
                COMPoundsplitter.NewData(enums.VIEWS.TABLE_VIEW_RIGHT);

            COMPoundsplitter.RefreshParameterWindow(enums.VIEWS.TABLE_VIEW_LEFT_RIGHT);
        }


        /// <summary>
        /// If online, DeviceIndex = UserIndex, else DeviceIndex = 0
        /// </summary>
        public int AccessLevelIndex
        {
            get { return valviRel.UserAuthentification.LoginUserClass.UserIndexToDeviceIndex; }
            set
            {
                // Writes back only on change; the getter and setter use two different conversions
                // of the login class, between user index and device index.
                if (valviRel.UserAuthentification.LoginUserClass.UserIndexToDeviceIndex != value)
                {
                    valviRel.UserAuthentification.LoginUserClass.DeviceIndexToUserIndex(value);
                }
            }
        }
        // end of property AccessLevelIndex


        public bool Connected(enums.VIEWS view)
        {
            // Any failure, such as no registered view model, is swallowed and reported as offline.
            try
            {
                return (this.GetParameteringUserControlViewModel().GetparameterViewMode(view)
                        == DE90_ParameteringUserControlViewModel.VIEW_MODES.MODE_ONLINE);
            }
            catch { }
            return false;
        }
        // end of method Connected


        public DE90_ParameteringUserControlViewModel GetParameteringUserControlViewModel()
        {
            // Resolve 'DE90_ParameteringUserControlViewModel' from the ServiceLocator instead of casting it from info.GetValue(...)
            return (CommonServiceLocator.ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>());
        }
        // end of method GetParameteringUserControlViewModel



        public bool OpenDataFile(enums.VIEWS view, string _filename, enums.FILE_OPTION f_option, ProgressBarUserControlViewModel pb_vm = null)
        {
            bool  DatafileValid = true;

            // The &= operator does not short-circuit, so the right set is still opened when the
            // left fails; the result is true only if every opened side succeeded. Both sides
            // receive the same file name.
            if ((view == enums.VIEWS.TABLE_VIEW_LEFT) || (view == enums.VIEWS.TABLE_VIEW_LEFT_RIGHT))
                DatafileValid &= this.MyParameterData[(int)enums.VIEWS.TABLE_VIEW_LEFT].OpenDataFile(_filename, f_option, pb_vm, null);

            if ((view == enums.VIEWS.TABLE_VIEW_RIGHT) || (view == enums.VIEWS.TABLE_VIEW_LEFT_RIGHT))
                DatafileValid &= this.MyParameterData[(int)enums.VIEWS.TABLE_VIEW_RIGHT].OpenDataFile(_filename, f_option, pb_vm, null);

            return DatafileValid;
        }
        // end of method OpenDataFile

        public bool SaveDataFile(enums.VIEWS view, string _filename, ProgressBarUserControlViewModel pb_vm = null)
        {
            bool DatafileValid = true;

            // Same combination as opening: with TABLE_VIEW_LEFT_RIGHT both sets are saved to the
            // same file name, left first, and any single failure makes the result false.
            if ((view == enums.VIEWS.TABLE_VIEW_LEFT) || (view == enums.VIEWS.TABLE_VIEW_LEFT_RIGHT))
                DatafileValid &= this.MyParameterData[(int)enums.VIEWS.TABLE_VIEW_LEFT].SaveDataFile(_filename, pb_vm);

            if ((view == enums.VIEWS.TABLE_VIEW_RIGHT) || (view == enums.VIEWS.TABLE_VIEW_LEFT_RIGHT))
                DatafileValid &= this.MyParameterData[(int)enums.VIEWS.TABLE_VIEW_RIGHT].SaveDataFile(_filename, pb_vm);

            return DatafileValid;
        }
        // end of method SaveDataFile
        #endregion

        #region Parameter tree list

        public DE90_TreeMenuItem SelectedItemTreeMenuLeft
        {
            get { return _SelectedItemTreeMenuLeft; }
            set
            {
                // The info text is cleared only when a different item is selected; reselecting the
                // same item keeps it.
                if (this._SelectedItemTreeMenuLeft != value)
                {
                    this._SelectedItemTreeMenuLeft = value;
                    this.ParameterInfoText_Left = "";
                }
            }
        }

        public string ParameterInfoText_Left { get; set; }

        public DE90_TreeMenuItem SelectedItemTreeMenuRight
        {
            get { return _SelectedItemTreeMenuRight; }
            set
            {
                if (this._SelectedItemTreeMenuRight != value)
                {
                    this._SelectedItemTreeMenuRight = value;
                    this.ParameterInfoText_Right = "";
                }
            }
        }

        public string ParameterInfoText_Right { get; set; }

        public bool BuildTreeMenu(enums.VIEWS view)
        {
            bool        TreeMenuValid = false;
            DE90_TreeMenu treeMenu;

            // Create new view based treeMenu and fill it
            treeMenu = this.NewTreeMenu(view);
            // The order matters: NewTreeMenu must replace the stored menu first, the menu type is
            // derived from the view, the structure is built from the shared define, and only then
            // are parameter values mapped into it.
            treeMenu.MenuType = treeMenu.CalcMenuType(view);
            treeMenu.BuildTreeMenu(view, this.MyParameterDefine);
            treeMenu.Parameter2MenuTree(view);

            // Check if system is running based on just created tree menu
            treeMenu        = this.GetTreeMenu(view);
            // GetTreeMenu gives null for views other than LEFT or RIGHT, in which case the result
            // stays false.
            if(treeMenu != null)
            {
                // The result is true only when the freshly built menu has no items.
                TreeMenuValid = (treeMenu.GetTreeMenuItems().Count == 0);
            }

            return TreeMenuValid;
        }
        #endregion

        #region Read Parameter from Sio
        public List<List<string>> ReadFromByteArray(DataBufferClass data, ProgressBarUserControlViewModel pb_vm = null)
        {
            List<string> dataLines = new List<string>();
            List<List<string>> dataRecord = new List<List<string>>();
            Encrypt encrypt = new Encrypt();

            try
            {
                // Splitting on '\n' and then trimming '\r' handles both LF and CRLF line ends.
                string[] lines = data.DecryptToString().Split('\n');
                if (pb_vm != null)
                {
                    pb_vm.ProgressBarShow(true, "Daten lesen ...", 1, 5);
                    pb_vm.Maximum = lines.Length;
                }
                UInt32 count = 0;
                foreach (string sub in lines)
                {
                    string Line = sub.TrimEnd('\r');

                    if (pb_vm != null)
                        pb_vm.Value = count++;

                    // Example: "a\r\nb\r\n\r\nc" gives the groups [a, b] and [c]; two blank lines
                    // in a row add an empty group between them.
                    if (Line != "")
                    {
                        dataLines.Add(Line);
                    }
                    else
                    {
                        // Ignore the empty 'Line' which separates LAST from NEXT data group and
                        // start another group (i.e. 'List<String>') in 'dataRecord'.
                        dataRecord.Add(dataLines);
                        // A new list is needed because the previous one now belongs to dataRecord;
                        // reusing it would merge groups.
                        dataLines = new List<string>();
                    }
                }// end of foreach sub in lines

                // After the last line check if last block of lines
                // was already recorded in dataRecord. If NOT, add last block to dataRecord.
                if (dataLines.Count > 0)
                {
                    // A trailing newline leaves dataLines empty, so no extra empty group is
                    // appended at the end.
                    dataRecord.Add(dataLines);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // On any failure, such as decryption, the caller gets an empty list rather than
                // partial groups; the progress bar is hidden on both paths.
                dataRecord.Clear(); // File error, invalidate the data
            }

            if (pb_vm != null)
                pb_vm.ProgressBarShow(false, "", 1, 5);

            return dataRecord;
        }
        // end of method ReadFromByteArray


        public bool Data2Parameter(enums.VIEWS view, ref DataBufferClass data)
        {
            List<List<string>> record = ReadFromByteArray(data);

            // The view must be LEFT or RIGHT, since GetParameterData returns null otherwise. The
            // empty file name together with DATA_RECORD makes the data set take its input from the
            // parsed record.
            return this.GetParameterData(view).OpenDataFile("", enums.FILE_OPTION.DATA_RECORD, null, record);
        }
        #endregion
    }
    // ####### end of class DE90_Model
}
