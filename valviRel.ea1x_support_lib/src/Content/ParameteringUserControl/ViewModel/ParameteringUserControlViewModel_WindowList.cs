using valviRel.common_lib.Model;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    public partial class ParameteringUserControlViewModel
    {
        /// <summary>
        /// Das gewaehlte Parameterfenster (SelectedParameterWindow, enums.VIEWS) unter dem Namen, mit dem
        /// SideMenuTree und PrintHelper es lesen; NO_WINDOW = kein Fenster gewaehlt.
        /// </summary>
        public struct PARAMETER_WINDOW_LIST
        {
            private readonly enums.VIEWS View;

            private PARAMETER_WINDOW_LIST(enums.VIEWS view) { View = view; }

            public static readonly PARAMETER_WINDOW_LIST NO_WINDOW = new PARAMETER_WINDOW_LIST(enums.VIEWS.NONE);

            public static implicit operator PARAMETER_WINDOW_LIST(enums.VIEWS view) { return new PARAMETER_WINDOW_LIST(view); }
            public static implicit operator enums.VIEWS(PARAMETER_WINDOW_LIST window) { return window.View; }
        }
    }
}
