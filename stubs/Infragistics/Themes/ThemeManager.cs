/*
 * Stand-in for the Infragistics themes (Infragistics.Themes): ThemeManager keeps the application theme
 * the program chooses; the six themes are plain marker classes (the stand-in draws no theme of its own).
 */
namespace Infragistics.Themes
{
    public static class ThemeManager
    {
        public static ThemeBase ApplicationTheme { get; set; }
    }

    public abstract class ThemeBase { }

    public class Office2010BlueTheme : ThemeBase { }

    public class Office2013Theme : ThemeBase { }

    public class RoyalDarkTheme : ThemeBase { }

    public class IgTheme : ThemeBase { }

    public class MetroTheme : ThemeBase { }

    public class MetroDarkTheme : ThemeBase { }
}
