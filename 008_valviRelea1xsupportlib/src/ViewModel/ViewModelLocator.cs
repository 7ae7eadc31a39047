using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using MvvmDialogs;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.ea1x_support_lib.Content.RealTimeUserControl.ViewModel;

namespace valviRel.ea1x_support_lib.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            RegisterServices();

            SimpleIoc.Default.Register<ParameteringUserControlViewModel>();
            SimpleIoc.Default.Register<EA1x_RealTimeUserControlViewModel>();
        }

        public static ParameteringUserControlViewModel ParameteringUserControlViewModel
        {
            get
            {
                if (!ServiceLocator.IsLocationProviderSet)
                {
                    ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
                }

                if (!SimpleIoc.Default.IsRegistered<ParameteringUserControlViewModel>())
                {
                    RegisterServices();
                    SimpleIoc.Default.Register<ParameteringUserControlViewModel>();
                }

                return ServiceLocator.Current.GetInstance<ParameteringUserControlViewModel>();
            }
        }

        public static EA1x_RealTimeUserControlViewModel EA1x_RealTimeUserControlViewModel
        {
            get
            {
                if (!ServiceLocator.IsLocationProviderSet)
                {
                    ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
                }

                if (!SimpleIoc.Default.IsRegistered<EA1x_RealTimeUserControlViewModel>())
                {
                    SimpleIoc.Default.Register<EA1x_RealTimeUserControlViewModel>();
                }

                return ServiceLocator.Current.GetInstance<EA1x_RealTimeUserControlViewModel>();
            }
        }

        // what the view models need: ParameteringUserControlViewModel(IDialogService), Touch_SioIO_Class (ProgressBarUserControlViewModel)
        private static void RegisterServices()
        {
            if (!SimpleIoc.Default.IsRegistered<IDialogService>())
                SimpleIoc.Default.Register<IDialogService>(() => new DialogService());
            if (!SimpleIoc.Default.IsRegistered<ProgressBarUserControlViewModel>())
                SimpleIoc.Default.Register<ProgressBarUserControlViewModel>();
        }

        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public static void Cleanup()
        {
        }
    }
}
