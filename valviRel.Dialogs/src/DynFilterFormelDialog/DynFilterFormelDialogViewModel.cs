/*
 * The help window of the dynamic filter's K factor: the message dialog with its title (Message)
 * and OK button; the Cancel button shows unless the caller hides it.
 */
using MvvmDialogs;

namespace valviRel.Dialogs.DynFilterFormelDialog
{
    public class DynFilterFormelDialogViewModel : InputDialog.InputDialogViewModel, IModalDialogViewModel
    {
        public DynFilterFormelDialogViewModel()
        {
            VisibilityOKButton = true;
            VisibilityCancelButton = true;
        }
    }
}
