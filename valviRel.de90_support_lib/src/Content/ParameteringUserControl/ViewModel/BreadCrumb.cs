/*
 * Holds up to four breadcrumb labels for binding, each with a click command and a derived
 * visibility. Setting a label raises change notices for both the label and its visibility
 * property, so the crumb's element appears or collapses as its text is filled or cleared. The
 * visibility properties have no storage of their own and are computed from the labels on each
 * read.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel
{
    public class BreadCrumb : ViewModelBase
    {
        public RelayCommand OnClickBreadCrumb1Command;
        public RelayCommand OnClickBreadCrumb2Command;
        public RelayCommand OnClickBreadCrumb3Command;
        public RelayCommand OnClickBreadCrumb4Command;

        private string _BreadCrumb1Text;
        private string _BreadCrumb2Text;
        private string _BreadCrumb3Text;
        private string _BreadCrumb4Text;

        public BreadCrumb()
        {
            // The second argument is MVVM Light's keepTargetAlive flag, not a can-execute check,
            // so each command can always execute. The value false lets the command hold its target
            // method only weakly.
            OnClickBreadCrumb1Command = new RelayCommand(OnClickBreadCrumb1Action, false);
            OnClickBreadCrumb2Command = new RelayCommand(OnClickBreadCrumb2Action, false);
            OnClickBreadCrumb3Command = new RelayCommand(OnClickBreadCrumb3Action, false);
            OnClickBreadCrumb4Command = new RelayCommand(OnClickBreadCrumb4Action, false);
        }

        void OnClickBreadCrumb1Action() {}
        void OnClickBreadCrumb2Action() {}
        void OnClickBreadCrumb3Action() {}
        void OnClickBreadCrumb4Action() {}

        public string BreadCrumb1Text
        {
            get { return _BreadCrumb1Text; }
            set
            {
                _BreadCrumb1Text = value;
                RaisePropertyChanged(() => BreadCrumb1Text);
                // The visibility getter is computed from this text, so its notice must be raised
                // too. Without it, a bound element would keep its old visibility.
                RaisePropertyChanged(() => VisibilityBreadCrumb1);
            }
        }
        public string BreadCrumb2Text
        {
            get { return _BreadCrumb2Text; }
            set
            {
                _BreadCrumb2Text = value;
                RaisePropertyChanged(() => BreadCrumb2Text);
                RaisePropertyChanged(() => VisibilityBreadCrumb2);
            }
        }
        public string BreadCrumb3Text
        {
            get { return _BreadCrumb3Text; }
            set
            {
                _BreadCrumb3Text = value;
                RaisePropertyChanged(() => BreadCrumb3Text);
                RaisePropertyChanged(() => VisibilityBreadCrumb3);
            }
        }
        public string BreadCrumb4Text
        {
            get { return _BreadCrumb4Text; }
            set
            {
                _BreadCrumb4Text = value;
                RaisePropertyChanged(() => BreadCrumb4Text);
                RaisePropertyChanged(() => VisibilityBreadCrumb4);
            }
        }

        /// <summary>
        /// Null and the empty string both collapse the crumb, while a text of only spaces counts as
        /// present. For example, BreadCrumb1Text "" gives Collapsed and "A" gives Visible.
        /// </summary>
        public Visibility VisibilityBreadCrumb1 { get { return (BreadCrumb1Text == "" || BreadCrumb1Text == null) ? Visibility.Collapsed : Visibility.Visible; } }
        public Visibility VisibilityBreadCrumb2 { get { return (BreadCrumb2Text == "" || BreadCrumb2Text == null) ? Visibility.Collapsed : Visibility.Visible; } }
        public Visibility VisibilityBreadCrumb3 { get { return (BreadCrumb3Text == "" || BreadCrumb3Text == null) ? Visibility.Collapsed : Visibility.Visible; } }
        public Visibility VisibilityBreadCrumb4 { get { return (BreadCrumb4Text == "" || BreadCrumb4Text == null) ? Visibility.Collapsed : Visibility.Visible; } }
    }
}
