/*
 * Makes MVVM Light's SimpleIoc the CommonServiceLocator provider and registers the parameter view
 * model and the real-time view model. The static properties check the provider and the
 * registration again before resolving, so they work even if no locator instance has been built
 * yet. They return the same SimpleIoc default instances that EA1x_Model resolves through
 * ServiceLocator.Current.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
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
            // The constructor registers without checking first, unlike the static properties
            // below.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            SimpleIoc.Default.Register<ParameteringUserControlViewModel>();
            SimpleIoc.Default.Register<EA1x_RealTimeUserControlViewModel>();
        }

        public static ParameteringUserControlViewModel ParameteringUserControlViewModel
        {
            get
            {
                // Sets the provider when missing, so ServiceLocator.Current can be used without
                // the constructor having run.
                if (!ServiceLocator.IsLocationProviderSet)
                {
                    ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
                }

                // Registers on first use so that resolving does not depend on the constructor's
                // registration.
                if (!SimpleIoc.Default.IsRegistered<ParameteringUserControlViewModel>())
                {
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

        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public static void Cleanup()
        {
        }
    }
}
