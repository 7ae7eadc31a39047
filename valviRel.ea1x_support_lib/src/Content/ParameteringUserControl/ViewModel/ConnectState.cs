using valviRel.common_lib.Model;

namespace valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel
{
    /// <summary>
    /// Verbindungszustand der beiden Parameterfenster, wie ParameteringUserControlView ihn mit
    /// ConnectedParameterWindow vergleicht: None = kein verbundenes Fenster.
    /// </summary>
    public static class ConnectState
    {
        public const enums.VIEWS None = enums.VIEWS.NONE;
    }
}
