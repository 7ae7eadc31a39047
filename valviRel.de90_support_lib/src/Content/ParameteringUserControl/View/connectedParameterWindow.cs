using valviRel.common_lib.Model;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.View
{
    /// <summary>
    /// The ConnectedParameterWindow value the scroll synchronisation of the two grids compares with:
    /// no window connected.
    /// </summary>
    public static class connectedParameterWindow
    {
        public const enums.VIEWS NOT_CONNECTED = enums.VIEWS.INVALID;
    }
}
