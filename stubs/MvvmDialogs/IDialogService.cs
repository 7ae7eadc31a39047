// Stands in for the MvvmDialogs library (not served here): the service the view models open dialogs with.
using System.ComponentModel;

namespace MvvmDialogs
{
    public interface IDialogService
    {
        /// <summary>
        /// Shows the window of <paramref name="viewModel"/> modal, owned by the window of
        /// <paramref name="ownerViewModel"/>, and returns its result.
        /// </summary>
        bool? ShowDialog(INotifyPropertyChanged ownerViewModel, IModalDialogViewModel viewModel);
    }
}
