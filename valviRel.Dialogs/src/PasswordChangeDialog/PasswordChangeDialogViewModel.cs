/*
 * Changing the passwords of the three valviRel users below the manufacturer: the caller fills the
 * user names and current passwords, the window's password boxes overwrite them, and after OK the
 * caller stores ClearTextPasswordUser1..3.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MvvmDialogs;

namespace valviRel.Dialogs.PasswordChangeDialog
{
    public class PasswordChangeDialogViewModel : ViewModelBase, IModalDialogViewModel
    {
        private readonly IDialogService dialogService;
        /// <summary>
        /// Null until OK or Cancel is pressed.
        /// </summary>
        private bool? dialogResult;
        private string _Message;
        private string _TextBlockUserName1;
        private string _TextBlockUserName2;
        private string _TextBlockUserName3;

        public RelayCommand OnOkCommand { get; private set; }
        public RelayCommand OnCancelCommand { get; private set; }

        public PasswordChangeDialogViewModel(IDialogService _dialogService)
        {
            dialogService = _dialogService;
            // OK closes without comparing or validating the passwords, so any checks before
            // storing them are left to the caller.
            OnOkCommand = new RelayCommand(() => DialogResult = true);
            OnCancelCommand = new RelayCommand(() => DialogResult = false);
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            private set { Set(ref dialogResult, value); }
        }

        public string Message
        {
            get { return _Message; }
            set { Set(ref _Message, value); }
        }

        /// <summary>
        /// Caption of the first user's row; set by the caller, the three names only label the rows.
        /// </summary>
        public string TextBlockUserName1
        {
            get { return _TextBlockUserName1; }
            set { Set(ref _TextBlockUserName1, value); }
        }

        public string TextBlockUserName2
        {
            get { return _TextBlockUserName2; }
            set { Set(ref _TextBlockUserName2, value); }
        }

        public string TextBlockUserName3
        {
            get { return _TextBlockUserName3; }
            set { Set(ref _TextBlockUserName3, value); }
        }

        /// <summary>
        /// Plain properties without change notification: the caller's preset values stay until the
        /// window writes new text, and on Cancel they still hold whatever was typed.
        /// </summary>
        public string ClearTextPasswordUser1 { get; set; }
        public string ClearTextPasswordUser2 { get; set; }
        public string ClearTextPasswordUser3 { get; set; }
    }
}
