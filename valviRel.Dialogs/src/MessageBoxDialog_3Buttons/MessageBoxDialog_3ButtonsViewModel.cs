/*
 * Message box with Yes, No and Cancel: the Yes and Cancel buttons of the message dialog
 * (Buttons = YesNoCancel) and a No button between them.
 */
using GalaSoft.MvvmLight.Command;
using MvvmDialogs;
using valviRel.Localisation.Properties;

namespace valviRel.Dialogs.MessageBoxDialog_3Buttons
{
    public class MessageBoxDialog_3ButtonsViewModel : InputDialog.InputDialogViewModel, IModalDialogViewModel
    {
        private string _NoButtonText = ResStrings.TEXT_NO;

        public RelayCommand OnNoCommand { get; private set; }

        public MessageBoxDialog_3ButtonsViewModel()
        {
            OnNoCommand = new RelayCommand(OnNoAction);
        }

        public string NoButtonText
        {
            get { return _NoButtonText; }
            set { Set(ref _NoButtonText, value); }
        }

        private void OnNoAction()
        {
            Result.checkBox1Checked = CheckBox1IsChecked;
            Result.checkBox2Checked = CheckBox2IsChecked;
            Result.ClickedButton = DialogResultButtons.No;
            DialogResult = false;
        }
    }
}
