/*
 * The program's message box: the message dialog of InputDialogViewModel (OK/Cancel or Yes/No from
 * Buttons, two optional checkboxes, Result). Both buttons show until the caller hides one, since
 * some callers set only the button texts and never Buttons.
 */
using MvvmDialogs;

namespace valviRel.Dialogs.MessageBoxDialog
{
    public class MessageBoxDialogViewModel : InputDialog.InputDialogViewModel, IModalDialogViewModel
    {
        private double _CancelButtonWidth = double.NaN;

        public MessageBoxDialogViewModel()
        {
            VisibilityOKButton = true;
            VisibilityCancelButton = true;
        }

        /// <summary>
        /// Width of the Cancel button for a long caption; NaN sizes it to its text.
        /// </summary>
        public double CancelButtonWidth
        {
            get { return _CancelButtonWidth; }
            set { Set(ref _CancelButtonWidth, value); }
        }
    }
}
