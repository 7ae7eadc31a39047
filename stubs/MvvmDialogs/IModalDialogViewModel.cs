// Stands in for the MvvmDialogs library (not served here): the view model of a modal dialog.
using System.ComponentModel;

namespace MvvmDialogs
{
    /// <summary>
    /// A view model shown by <see cref="IDialogService.ShowDialog"/>; setting DialogResult (and raising
    /// its change) closes the dialog with that result.
    /// </summary>
    public interface IModalDialogViewModel : INotifyPropertyChanged
    {
        bool? DialogResult { get; }
    }
}
