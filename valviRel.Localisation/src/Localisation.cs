/*
 * Maps keys to localised text through four embedded resource tables, and sets the thread cultures
 * that decide which translation those tables return. SetupCulture or UpdateLanguage set the
 * culture first. GetString then picks a table from a RESOURCES value and looks the key up under
 * the current UI culture. The Localisation helpers turn raw parameter names, option values and
 * menu paths into resource keys before calling GetString, and they differ on a missing key: the
 * menu helpers keep the "!key!" marker, while the value helpers fall back to their input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Reflection;



namespace valviRel.Localisation
{
    public sealed class Localisation
    {

        public enum LANGUAGES
        {
            AUTO = 0,
            DEUTSCH = 1,
            ENGLISCH = 2
        }

        /// <summary>
        /// Many names are aliases of four underlying values, and GetString switches only on those
        /// values, so each alias reaches one table. Names that differ only in case can map
        /// differently: ResStrings selects the common table, while RESSTRINGS selects the options
        /// table.
        /// </summary>
        public enum RESOURCES
        {
            RESOURCE_COMMON = 0,
            RESOURCE_DE90_PARA = 1,
            RESOURCE_EA1x_PARA = 2,
            CONFIG_MENU = RESOURCE_DE90_PARA,
            ResStrings = RESOURCE_COMMON,
            RESOURCE_OPTIONS = 3,
            // Namen in ea1x_support_lib: EA1x-Menues und -Parameter (ea1x_pdef), allgemeine Texte (ResStrings)
            SDK = RESOURCE_EA1x_PARA,
            StringResources = RESOURCE_EA1x_PARA,
            STRINGS = RESOURCE_COMMON,

            // de90_support_lib (DE90): names by the keys they ask for (ResStrings / de90_pdef / de90_pdefOptions "TEXT_..." values)
            DE90 = RESOURCE_COMMON, COMMON = RESOURCE_COMMON, TEXT = RESOURCE_COMMON, PUBLISH = RESOURCE_COMMON,
            STRING_RESOURCES = RESOURCE_COMMON, COMMON_RESOURCES = RESOURCE_COMMON, MAIN = RESOURCE_COMMON,
            PARAMETER = RESOURCE_DE90_PARA,
            DE90_Parameter = RESOURCE_OPTIONS, PARAMETER_VALUE = RESOURCE_OPTIONS, DE90_PDEF_OPTIONS = RESOURCE_OPTIONS, SUPPORT = RESOURCE_OPTIONS, RESSTRINGS = RESOURCE_OPTIONS
        }

        /// <summary>
        /// These managers are built once with the class and read Thread.CurrentUICulture at each
        /// lookup, so a later culture change applies to the next GetString without rebuilding them.
        /// </summary>
        private static ResourceManager resMgr = new ResourceManager("valviRel.Localisation.Properties.ResStrings", Assembly.GetExecutingAssembly());
        private static ResourceManager resMgr_DE90_Para = new ResourceManager("valviRel.Localisation.Properties.de90_pdef", Assembly.GetExecutingAssembly());
        private static ResourceManager resMgr_EA1x_Para = new ResourceManager("valviRel.Localisation.Properties.ea1x_pdef", Assembly.GetExecutingAssembly());

        private static ResourceManager resMgr_Options = new ResourceManager("valviRel.Localisation.Properties.de90_pdefOptions", Assembly.GetExecutingAssembly());

        /* ------------------------------------------------------------------------------------------------
        * Sprache einstellen
        * ------------------------------------------------------------------------------------------------ */
        public static void UpdateLanguage(string langID, string defaultSprache)
        {
            // An unknown or malformed langID makes the CultureInfo constructor throw, and the
            // catch falls back to defaultSprache; if that name is invalid too, the exception
            // leaves the method. Only the calling thread's UI culture changes.
            try
            {
                CultureInfo ci = new CultureInfo(langID);
                Thread.CurrentThread.CurrentUICulture = ci;
            }
            catch
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(defaultSprache);
            }
        }

        public static void SetupCulture(LANGUAGES lang)
        {
            CultureInfo cultinfo = Thread.CurrentThread.CurrentCulture;
            switch (lang)
            {
                case LANGUAGES.AUTO:
                    // Case-sensitive substring test on the culture name: "de-AT" or "de-CH" become
                    // de-DE, while "en-GB" or "fr-FR" become en-US.
                    if (!cultinfo.TextInfo.CultureName.Contains("de"))
                    {
                        cultinfo = new CultureInfo("en-US"); 
                    }
                    else
                    {
                        cultinfo = new CultureInfo("de-DE");
                    }
                    break;
                case LANGUAGES.DEUTSCH:
                    cultinfo = new CultureInfo("de-DE");
                    break;
                case LANGUAGES.ENGLISCH:
                    cultinfo = new CultureInfo("en-US");
                    break;
                default:
                    break;
            }

            /* Setze Culture für die Anwendung */
            Thread.CurrentThread.CurrentCulture = cultinfo;
            Thread.CurrentThread.CurrentUICulture = cultinfo;
            // Setting the defaults as well makes threads created afterwards start with this
            // culture, not only the calling thread.
            CultureInfo.DefaultThreadCurrentCulture = cultinfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultinfo;
        }

        public static string GetString(string pattern, RESOURCES res = RESOURCES.RESOURCE_COMMON)
        {
            string str = null;
            ResourceManager res_local = resMgr;
            // A null pattern throws here, before any lookup, and surrounding spaces never become
            // part of the key.
            pattern = pattern.Trim();

            switch (res)
            {
                case RESOURCES.RESOURCE_COMMON:
                    res_local = resMgr;
                    break;
                case RESOURCES.RESOURCE_DE90_PARA:
                    res_local = resMgr_DE90_Para;
                    break;
                case RESOURCES.RESOURCE_EA1x_PARA:
                    res_local = resMgr_EA1x_Para;
                    break;
                case RESOURCES.RESOURCE_OPTIONS:
                    res_local = resMgr_Options;
                    break;
            }

            if (res_local != null)
            {
                str = res_local.GetString(pattern);
            }
            // ResourceManager returns null for a missing key, which becomes the visible marker
            // "!key!". LocalisationParameterValue relies on that leading "!" to detect a miss.
            if (str == null)
            {
                str = "!" + pattern + "!";
            }
            return str;
        }

        public static string LocalisationParameter(string src, RESOURCES res = RESOURCES.RESOURCE_DE90_PARA)
        {
            // Trims, then turns spaces, hyphens and dots into underscores, e.g. " Kanal 2-A.x "
            // becomes the key "Kanal_2_A_x".
            return GetString(src.Trim().Replace(' ', '_').Replace('-', '_').Replace('.', '_'), res);

        }

        public static string LocalisationParameterValue(string src, RESOURCES res = RESOURCES.RESOURCE_OPTIONS)
        {
            // Only leading spaces are removed, so a trailing space becomes a trailing underscore
            // in the key. Unlike LocalisationParameter, this also replaces '/' and prefixes
            // "TEXT_", e.g. "0 - 10 V" becomes "TEXT_0___10_V".
            string src_cp = src.TrimStart(' ');
            if (!string.IsNullOrEmpty(src_cp))
            {
                src_cp = src_cp.Replace(' ', '_');
                src_cp = src_cp.Replace('-', '_');
                src_cp = src_cp.Replace('.', '_');
                src_cp = src_cp.Replace('/', '_');
                src_cp = "TEXT_" + src_cp;
                src_cp = GetString(src_cp, res);
                // Any result starting with "!" counts as a miss, including a real translation that
                // begins with "!". The input is then returned untouched, leading spaces included.
                if (src_cp.StartsWith("!"))
                    src_cp = src;
            }
            else
            {
                // Empty or all-space input is returned as given, with no lookup.
                src_cp = src;
            }

            return src_cp;

        }

        public static string[] LocalisationStringListParameterValue(string[] src, RESOURCES res = RESOURCES.RESOURCE_OPTIONS)
        {
            List<string> retval = new List<string>();
            foreach (string s in src)
            {
                // The output keeps the length and order of src, one entry per element.
                retval.Add(LocalisationParameterValue(s, res));
            }
            return retval.ToArray();
        }

        public static string[] SplitWithLocalisation(string src, char split_char, RESOURCES res = RESOURCES.RESOURCE_DE90_PARA)
        {
            string[] parts = src.Split(split_char);
            List<string> retval = new List<string>();

            foreach (string s in parts)
            {
                // Each segment is trimmed and normalised on its own; a segment with no key keeps
                // its "!segment!" marker in the result.
                string s2 = LocalisationParameter(s.Trim(), res);
                retval.Add(s2);
            }

            return retval.ToArray();
        }

        public static string MenuPathLocalisation(string src, RESOURCES res = RESOURCES.RESOURCE_DE90_PARA)
        {
            string ret_val = "";
            string[] parts = SplitWithLocalisation(src, '›', res);
            foreach (string s in parts)
            {
                // The separator is added only once ret_val holds text, so "A›B" gives "A' › B'";
                // if the first localised part were empty, the following separator would be dropped
                // as well.
                if (!String.IsNullOrEmpty(ret_val))
                    ret_val += " › ";
                ret_val += s;
            }
            return ret_val;
        }

        public static string MenuPathLocalisation_EA1x(string src, RESOURCES res = RESOURCES.RESOURCE_EA1x_PARA)
        {
            string ret_val = "";
            // Uses the same joining as MenuPathLocalisation, but splits and rejoins on a backslash
            // with no spaces, so "A\B" yields "A'\B'".
            string[] parts = SplitWithLocalisation(src, '\\', res);
            foreach (string s in parts)
            {
                if (!String.IsNullOrEmpty(ret_val))
                    ret_val += "\\";
                ret_val += s;
            }
            return ret_val;

        }


    }
}
