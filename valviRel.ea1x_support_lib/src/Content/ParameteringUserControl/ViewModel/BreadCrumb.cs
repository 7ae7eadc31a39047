/*
 * Holds the texts of up to four breadcrumb entries for the menu navigation and works out whether
 * each one is shown. Refresh is called with the selected menu entry. It fills the crumbs for that
 * entry's level and its parent, then notifies all four visibility properties. Setting a crumb text
 * directly raises only that text's change, so visibility follows only after Refresh runs. Crumbs
 * that a call does not touch keep their earlier text.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using System.Windows;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    /// <summary>
    /// Eine Busktabe im Sinne von Brotkrume
    /// </summary>
    public class BreadCrumb : ViewModelBase
    {
        /// <summary>
        /// Konstructor 
        /// </summary>
        public BreadCrumb()
        {
            // The false argument tells MVVM Light's RelayCommand not to keep the action's target
            // alive, so each command holds its action only weakly.
            OnClickBreadCrumb1Command = new RelayCommand(() => OnClickBreadCrumb1Action(), false);
            OnClickBreadCrumb2Command = new RelayCommand(() => OnClickBreadCrumb2Action(), false);
            OnClickBreadCrumb3Command = new RelayCommand(() => OnClickBreadCrumb3Action(), false);
            OnClickBreadCrumb4Command = new RelayCommand(() => OnClickBreadCrumb4Action(), false);
        }

        /// <summary>
        /// Busttabe 1
        /// </summary>
        private void OnClickBreadCrumb1Action()
        {
        }

        /// <summary>
        /// Busttabe 2
        /// </summary>
        private void OnClickBreadCrumb2Action()
        {
        }

        /// <summary>
        /// Busttabe 3
        /// </summary>
        private void OnClickBreadCrumb3Action()
        {
        }

        /// <summary>
        /// Busttabe 4
        /// </summary>
        private void OnClickBreadCrumb4Action()
        {
        }

        public RelayCommand OnClickBreadCrumb1Command;

        public RelayCommand OnClickBreadCrumb2Command;
        public RelayCommand OnClickBreadCrumb3Command;
        public RelayCommand OnClickBreadCrumb4Command;
        private string _BreadCrumb1Text;

        private string _BreadCrumb2Text;

        private string _BreadCrumb3Text;

        private string _BreadCrumb4Text;

        public string BreadCrumb1Text
        {
            get { return _BreadCrumb1Text; }
            set
            {
                _BreadCrumb1Text = value;
                this.RaisePropertyChanged(() => BreadCrumb1Text);
            }
        }

        /// <summary>
        /// Navigation des Bustclistenbuttos
        /// </summary>
        public string BreadCrumb2Text
        {
            get { return _BreadCrumb2Text; }
            set
            {
                _BreadCrumb2Text = value;
                this.RaisePropertyChanged(() => BreadCrumb2Text);
            }
        }

        public string BreadCrumb3Text
        {
            get { return _BreadCrumb3Text; }
            set
            {
                _BreadCrumb3Text = value;
                this.RaisePropertyChanged(() => BreadCrumb3Text);
            }
        }

        public string BreadCrumb4Text
        {
            get { return _BreadCrumb4Text; }
            set
            {
                _BreadCrumb4Text = value;
                this.RaisePropertyChanged(() => BreadCrumb4Text);
            }
        }

        public System.Windows.Visibility VisibilityBreadCrumb1
        {
            get
            {
                // Visible only when the text is neither null nor empty; these getters are
                // computed, and among the shown code only Refresh raises their change
                // notifications.
                return BreadCrumb1Text != "" & BreadCrumb1Text != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public System.Windows.Visibility VisibilityBreadCrumb2
        {
            get
            {
                return BreadCrumb2Text != "" & BreadCrumb2Text != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public System.Windows.Visibility VisibilityBreadCrumb3
        {
            get
            {
                return BreadCrumb3Text != "" & BreadCrumb3Text != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility VisibilityBreadCrumb4
        {
            get
            {
                return BreadCrumb4Text != "" & BreadCrumb4Text != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Aktualisiert die Brotkrumen anhand des gewählten Menüeintrags
        /// </summary>
        /// <param name="obj"></param>
        public void Refresh(object obj)
        {
            // Maps menu enum values to their menu items; it supplies the displayed text of a
            // level-3 entry's parent.
            Dictionary<SideMenuTree_Defines.MENU_ITEM_LIST, DataTreeMenuItem> DataGridList = SideMenuTree_Defines.DATA_GRID_FILTER_LIST;
            string temp = "";
            // Any exception inside, such as a parentIndex missing from the lookup, is swallowed,
            // and the crumbs set before it stay in place.
            try
            {
                if (obj is MenuLevel3)
                {
                    BreadCrumb3Text = ((MenuLevel3)obj).Name;
                    temp = ((MenuLevel3)obj).ParentName;
                    // Crumb 2 is replaced only when ParentName is not empty, and then with the
                    // menu text looked up through parentIndex cast to the enum, not with
                    // ParentName itself.
                    if (temp != "")
                    {
                        temp = DataGridList[(SideMenuTree_Defines.MENU_ITEM_LIST)((MenuLevel3)obj).parentIndex].MenuText;
                        BreadCrumb2Text = temp;
                    }
                }

                if (obj is MenuLevel2)
                {
                    // For a level-2 entry, crumb 2 gets its name and crumb 1 gets ParentName when
                    // that is not empty; crumb 3 is cleared.
                    BreadCrumb2Text = ((MenuLevel2)obj).Name;
                    BreadCrumb3Text = "";

                    temp = ((MenuLevel2)obj).ParentName;
                    if (temp != "")
                    {
                        BreadCrumb1Text = temp;
                    }
                }

                if (obj is MenuLevel1)
                {
                    // A level-1 entry sets crumb 1 and clears crumbs 2 and 3.
                    BreadCrumb1Text = ((MenuLevel1)obj).Name;
                    BreadCrumb2Text = "";
                    BreadCrumb3Text = "";
                }
            }
            catch { };

            // Raised after the try block so the view rereads visibility even when the lookup
            // failed.
            RaisePropertyChanged(() => VisibilityBreadCrumb1);
            RaisePropertyChanged(() => VisibilityBreadCrumb2);
            RaisePropertyChanged(() => VisibilityBreadCrumb3);
            RaisePropertyChanged(() => VisibilityBreadCrumb4);
        }
    }
}
