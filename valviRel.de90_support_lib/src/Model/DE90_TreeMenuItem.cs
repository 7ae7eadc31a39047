/*
 * Holds one node of a menu tree, with its child nodes, parent link, level, path and the text of
 * its current value. The node's EditType and whether it has children decide which single editor is
 * shown: a leaf shows the one editor that matches EditType, and a node with children shows none.
 * For check box entries, MenuValue and IsCheckedParameterValue stay in step through TextList,
 * where entry 0 is the unchecked text and entry 1 is the checked text. Setting either property
 * updates the other.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;

using valviRel.de90_support_lib.Model;

namespace valviRel.de90_support_lib.Model
{
    public class DE90_TreeMenuItem : ViewModelBase
    {

        // Declaration Parent directly to the parent TreeViewItem
        private DE90_TreeMenuItem _Parent;

        /// <summary>
        /// Starts empty, so assigning an empty string first raises no change notification.
        /// </summary>
        private string _MenuValue = "";
        private bool _IsSelected;
        private bool _IsExpanded;

        private bool _IsCheckedParameterValue;

        
        // Menu structure properties
        public string Name { get; set; }
        public List<int> ParameterIndexList { get; set; }
        public List<DE90_TreeMenuItem> SubMenus { get; set; }
        // Precalculated integers
        public int Level { get; set; }
        public string MenuPath { get; set; }
        // Precalculated property
        public DE90_TreeMenuItem Parent
        {
            get
            {
                return _Parent;
            }
            set
            {
                _Parent = value;
            }
        }
        


        public String MenuValue
        {
            get { return _MenuValue; }
            set
            {
                if (_MenuValue != value)
                {
                    _MenuValue = value;

                    // Set checked flag according to String value
                    if (((TextList.Count > 0) && (EditType == DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.CheckBox)))
                    {
                        // This can call back into MenuValue through the IsCheckedParameterValue
                        // setter. With TextList {"Off","On"}, suppose the flag is true and
                        // MenuValue is set to "X". The flag becomes false, MenuValue is rewritten
                        // to "Off", and then the notification is raised.
                        IsCheckedParameterValue = (MenuValue == TextList[1]);
                    }


                    RaisePropertyChanged(() => MenuValue);
                }
            }
        }

        /// <summary>
        /// Setting this raises no change notification, and the Visible properties that depend on it
        /// don't either, so it must be set before binding.
        /// </summary>
        public DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST EditType { get; set; }


        public bool HasSubMenu
        {
            get
            {
                // A null list and an empty list both mean the node is a leaf.
                bool Result = SubMenus != null;
                if (Result)
                {
                    Result &= SubMenus.Count > 0;
                }
                return Result;
            }
        }
        public bool HasNoSubMenu
        {
            get { return !HasSubMenu; }
        }

        public bool HasSubSubMenus
        {
            get
            {
                // True as soon as any child has children of its own.
                bool Result = false;
                if (SubMenus != null)
                {
                    foreach (var Menu in SubMenus)
                    {
                        Result |= Menu.HasSubMenu;
                    }
                }
                return Result;
            }
        }

        public bool HasNoSubSubMenus
        {
            get { return !HasSubSubMenus; }
        }

        public bool VisibleValueEdit
        {
            // Only leaves get an editor, and each Visible property matches exactly one EditType
            // value.
            get { return (HasNoSubMenu && (EditType == DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.Value)); }
        }

        public bool VisibleComboBoxEdit
        {
            get { return (HasNoSubMenu && (EditType == DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.ComboBox)); }
        }

        public bool VisibleCheckBoxEdit
        {
            get { return (HasNoSubMenu && (EditType == DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.CheckBox)); }
        }

        public bool VisibleFlagsEdit
        {
            get { return (HasNoSubMenu && (EditType == DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.FLAGS)); }
        }

        public IEnumerable<string> ComboBoxItemsSourceParameterValue
        {
            get
            {
                // Yields TextList lazily, so the items come from the list's contents at the time
                // it is enumerated.
                foreach (var TextItem in TextList)
                {
                    yield return TextItem;
                }
            }
        }

        //Selection of Tree View Item
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                {
                    // There is no equality check, so every assignment raises a notification, even
                    // when the value is the same.
                    _IsSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }
        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set
            {
                {
                    _IsExpanded = value;
                    RaisePropertyChanged(() => IsExpanded);
                }
            }
        }

        public bool IsIconVisible
        {
            get
            {
                // The icon is tied to grandchildren, not to direct children.
                return this.HasSubSubMenus;
            }
        }

        public bool IsCheckedParameterValue
        {
            get
            {
                return _IsCheckedParameterValue;
            }
            set
            {
                // The equality guard ends the round trip with MenuValue once both values agree.
                if (value != _IsCheckedParameterValue)
                {
                    _IsCheckedParameterValue = value;

                    if (TextList.Count > 0)
                    {
                        // Writes through the MenuValue setter, so MenuValue raises its own
                        // notification before this property does.
                        MenuValue = (_IsCheckedParameterValue == true) ? TextList[1] : TextList[0];
                    }

                    RaisePropertyChanged(() => IsCheckedParameterValue);
                }
            }

        }

        // List of String of the sub values 
        public List<string> TextList = new List<string>();
        // Maps the value sent via com to the index of TextList
        public List<int> ValueList = new List<int>();
    }

}
