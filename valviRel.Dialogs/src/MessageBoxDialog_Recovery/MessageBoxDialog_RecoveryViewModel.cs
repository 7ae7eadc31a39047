/*
 * The recovery question: three buttons (Button1 = Yes: from the cloud, Button2 = No: from a file,
 * Button3 = Cancel), one checkbox, a help text and a help button that shows HelpDialogMessage in a
 * message box.
 */
using GalaSoft.MvvmLight.Command;
using MvvmDialogs;

namespace valviRel.Dialogs.MessageBoxDialog_Recovery
{
    /// <summary>
    /// Inherits the message dialog's Result, checkbox states, title and DialogResult; this class
    /// only adds three freely labelled buttons and a help box.
    /// </summary>
    public class MessageBoxDialog_RecoveryViewModel : InputDialog.InputDialogViewModel, IModalDialogViewModel
    {
        /// <summary>
        /// Used only by OnHelpDialogAction, to show the help box with this dialog as its owner.
        /// </summary>
        private readonly IDialogService dialogService;
        private string _HelpDialogMessage;
        private string _Button1Text;
        private string _Button2Text;
        private string _Button3Text;

        public RelayCommand OnButton1Command { get; private set; }
        public RelayCommand OnButton2Command { get; private set; }
        public RelayCommand OnButton3Command { get; private set; }
        public RelayCommand OnHelpDialogCommand { get; private set; }

        public MessageBoxDialog_RecoveryViewModel(IDialogService _dialogService)
        {
            dialogService = _dialogService;
            // Button1 and Button2 both report true, so DialogResult only separates Cancel from the
            // other two; the caller reads Result.ClickedButton (Yes or No) to learn which source
            // was chosen.
            OnButton1Command = new RelayCommand(() => Close(DialogResultButtons.Yes, true));
            OnButton2Command = new RelayCommand(() => Close(DialogResultButtons.No, true));
            OnButton3Command = new RelayCommand(() => Close(DialogResultButtons.Cancel, false));
            // The help button is enabled only while HelpDialogMessage is non-null and non-empty.
            OnHelpDialogCommand = new RelayCommand(OnHelpDialogAction, () => !string.IsNullOrEmpty(HelpDialogMessage));
        }

        public string HelpDialogMessage
        {
            get { return _HelpDialogMessage; }
            set { Set(ref _HelpDialogMessage, value); }
        }

        public string Button1Text
        {
            get { return _Button1Text; }
            set { Set(ref _Button1Text, value); }
        }

        public string Button2Text
        {
            get { return _Button2Text; }
            set { Set(ref _Button2Text, value); }
        }

        public string Button3Text
        {
            get { return _Button3Text; }
            set { Set(ref _Button3Text, value); }
        }

        /// <summary>
        /// Result is filled before DialogResult is set, so the checkbox states and the clicked
        /// button are complete once the result is reported.
        /// </summary>
        private void Close(DialogResultButtons button, bool result)
        {
            Result.checkBox1Checked = CheckBox1IsChecked;
            Result.checkBox2Checked = CheckBox2IsChecked;
            Result.ClickedButton = button;
            DialogResult = result;
        }

        private void OnHelpDialogAction()
        {
            // The help box reuses this dialog's title (Message) and shows HelpDialogMessage as its
            // text with only the OK button; it opens modally over this dialog, which stays open
            // afterwards.
            var help = new MessageBoxDialog.MessageBoxDialogViewModel();
            help.Message = Message;
            help.MessageBoxText = HelpDialogMessage;
            help.Buttons = System.Windows.MessageBoxButton.OK;
            dialogService.ShowDialog(this, help);
        }
    }
}
