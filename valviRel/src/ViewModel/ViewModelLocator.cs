using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using MvvmDialogs;
using valviRel.Content.MainWindow.ViewModel;

namespace valviRel.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings (App.xaml: Locator).
    /// It registers the dialog service and the main window view model and runs the
    /// locators of the utilities, DE90 and EA1x libraries.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            SimpleIoc.Default.Register<IDialogService>(() => new DialogService());
            SimpleIoc.Default.Register<MainWindowViewModel>();

            new Utilities.ViewModel.ViewModelLocator();
            new de90_support_lib.ViewModel.ViewModelLocator();
            new ea1x_support_lib.ViewModel.ViewModelLocator();
        }

        public MainWindowViewModel Main
        {
            get { return ServiceLocator.Current.GetInstance<MainWindowViewModel>(); }
        }

        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public static void Cleanup()
        {
            Utilities.ViewModel.ViewModelLocator.Cleanup();
            de90_support_lib.ViewModel.ViewModelLocator.Cleanup();
            ea1x_support_lib.ViewModel.ViewModelLocator.Cleanup();
        }
    }
}
