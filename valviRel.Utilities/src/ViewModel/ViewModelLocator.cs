using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;

namespace valviRel.Utilities.ViewModel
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

			SimpleIoc.Default.Register<ProgressBarUserControlViewModel>();

	

		}

	

	

		public static ProgressBarUserControlViewModel ProgressBarUserControlViewModel
		{
			get
			{
				if (CommonServiceLocator.ServiceLocator.IsLocationProviderSet == false)
				{
					CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => GalaSoft.MvvmLight.Ioc.SimpleIoc.Default);
				}
				if (SimpleIoc.Default.IsRegistered<ProgressBarUserControlViewModel>() == false)
				{
					GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ProgressBarUserControlViewModel>();
				}

				return ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
			}

		}

		public static void Cleanup()
		{
		}
	}
}
