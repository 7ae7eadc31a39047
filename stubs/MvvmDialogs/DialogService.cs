// Stands in for the MvvmDialogs library (not served here): finds a dialog's window by the naming
// convention the dialogs follow and shows it modal.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace MvvmDialogs
{
    public class DialogService : IDialogService
    {
        private const string ViewModelSuffix = "ViewModel";

        public bool? ShowDialog(INotifyPropertyChanged ownerViewModel, IModalDialogViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException(nameof(viewModel));

            Window dialog = (Window)Activator.CreateInstance(FindViewType(viewModel.GetType()));
            dialog.DataContext = viewModel;
            Window owner = FindOwnerWindow(ownerViewModel);
            if (owner != null && owner != dialog && owner.IsLoaded)
                dialog.Owner = owner;

            // the handler holds the window as object: a class with a field of a WPF type can't be loaded
            // where WPF is missing (the tests look through this assembly's types under Mono)
            object window = dialog;
            bool open = false;
            PropertyChangedEventHandler handler = (sender, e) =>
            {
                if (open && (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(IModalDialogViewModel.DialogResult))
                    && viewModel.DialogResult != null)
                {
                    open = false;
                    ((Window)window).DialogResult = viewModel.DialogResult;   // closes the modal window
                }
            };
            dialog.Loaded += (sender, e) => open = true;
            dialog.Closed += (sender, e) => open = false;
            viewModel.PropertyChanged += handler;
            try
            {
                bool? result = dialog.ShowDialog();
                return viewModel.DialogResult ?? result;
            }
            finally
            {
                viewModel.PropertyChanged -= handler;
            }
        }

        /// <summary>
        /// The window for view model type N.XyzViewModel is N.Xyz in the view model's assembly.
        /// </summary>
        public static Type FindViewType(Type viewModelType)
        {
            string name = viewModelType.FullName;
            if (name.EndsWith(ViewModelSuffix, StringComparison.Ordinal))
                name = name.Substring(0, name.Length - ViewModelSuffix.Length);
            Type viewType = viewModelType.Assembly.GetType(name);
            if (viewType == null || !typeof(Window).IsAssignableFrom(viewType))
                throw new TypeLoadException("No dialog window " + name + " for " + viewModelType.FullName);
            return viewType;
        }

        /// <summary>
        /// The window whose DataContext is the owner view model, else the window holding an element
        /// with that DataContext (view models of user controls), else the main window.
        /// </summary>
        private static Window FindOwnerWindow(object ownerViewModel)
        {
            Application app = Application.Current;
            if (app == null)
                return null;
            foreach (Window w in app.Windows)
            {
                if (w.DataContext == ownerViewModel)
                    return w;
            }
            foreach (Window w in app.Windows)
            {
                if (ContainsDataContext(w, ownerViewModel))
                    return w;
            }
            return app.MainWindow;
        }

        private static bool ContainsDataContext(DependencyObject element, object dataContext)
        {
            FrameworkElement fe = element as FrameworkElement;
            if (fe != null && fe.DataContext == dataContext)
                return true;
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                if (ContainsDataContext(VisualTreeHelper.GetChild(element, i), dataContext))
                    return true;
            }
            return false;
        }
    }
}
