/*
 * Exposes three view models to bindings through static properties backed by MvvmLight's SimpleIoc
 * container. The constructor points CommonServiceLocator at SimpleIoc.Default and registers the
 * view model types. Each static getter repeats both steps when they are missing, so it works even
 * if no locator instance was built first. It then resolves the view model from the container.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;

using valviRel.de90_support_lib.Content.DynFilter;
using valviRel.de90_support_lib.Content.DynFilter.ViewModel;
using valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.de90_support_lib.Content.RealTimeUserControl.ViewModel;

namespace valviRel.de90_support_lib.ViewModel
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
            // The provider must be set before ServiceLocator.Current is used in the getters below.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            SimpleIoc.Default.Register<DE90_ParameteringUserControlViewModel>();
            SimpleIoc.Default.Register<DE90_RealTimeUserControlViewModel>();
            SimpleIoc.Default.Register<DE90_DynFilterUserControlViewModel>();
        }

        public static DE90_ParameteringUserControlViewModel DE90_ParameteringUserControlViewModel
        {
            get
            {
                // Covers access to a static property before any ViewModelLocator has been
                // constructed.
                if (!ServiceLocator.IsLocationProviderSet)
                {
                    ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
                }

                // Registration is checked first so the type is registered once, whether by the
                // constructor or by an earlier getter call.
                if (!SimpleIoc.Default.IsRegistered<DE90_ParameteringUserControlViewModel>())
                {
                    SimpleIoc.Default.Register<DE90_ParameteringUserControlViewModel>();
                }

                // Resolves the default instance, so repeated reads give the same view model
                // object.
                return ServiceLocator.Current.GetInstance<DE90_ParameteringUserControlViewModel>();
            }
        }

        /// <summary>
        /// Follows the same provider check, registration and resolution steps as the parameter view
        /// model getter.
        /// </summary>
        public static DE90_RealTimeUserControlViewModel DE90_RealTimeUserControlViewModel
        {
            get
            {
                if (!ServiceLocator.IsLocationProviderSet)
                {
                    ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
                }

                if (!SimpleIoc.Default.IsRegistered<DE90_RealTimeUserControlViewModel>())
                {
                    SimpleIoc.Default.Register<DE90_RealTimeUserControlViewModel>();
                }

                return ServiceLocator.Current.GetInstance<DE90_RealTimeUserControlViewModel>();
            }
        }

        /// <summary>
        /// Follows the same pattern for the filter view model.
        /// </summary>
        public static DE90_DynFilterUserControlViewModel DE90_DynFilterUserControlViewModel
        {
            get
            {
                if (!ServiceLocator.IsLocationProviderSet)
                {
                    ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
                }

                if (!SimpleIoc.Default.IsRegistered<DE90_DynFilterUserControlViewModel>())
                {
                    SimpleIoc.Default.Register<DE90_DynFilterUserControlViewModel>();
                }

                return ServiceLocator.Current.GetInstance<DE90_DynFilterUserControlViewModel>();
            }
        }


        
        /// <summary>
        /// Takes no action: registered view models stay in SimpleIoc.Default after the call.
        /// </summary>
        public static void Cleanup()
        {
        }
    }
}
