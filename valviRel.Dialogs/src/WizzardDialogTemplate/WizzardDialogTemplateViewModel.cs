/*
 * An empty wizard dialog (the main window's test command opens it): OK and Cancel close it.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MvvmDialogs;

namespace valviRel.Dialogs.WizzardDialogTemplate
{
    public class WizzardDialogTemplateViewModel : ViewModelBase, IModalDialogViewModel
    {
        private bool? dialogResult;

        public RelayCommand OnOkCommand { get; private set; }
        public RelayCommand OnCancelCommand { get; private set; }

        public WizzardDialogTemplateViewModel()
        {
            OnOkCommand = new RelayCommand(() => DialogResult = true);
            OnCancelCommand = new RelayCommand(() => DialogResult = false);
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            private set { Set(ref dialogResult, value); }
        }
    }
}
