using System;
using System.Configuration;
using System.IO;
using System.Linq;

// the tests share the settings, the serial ports and the servers they start: one test at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace valviRel.Tests
{
    /// <summary>
    /// Test set-up for the settings under Mono: Mono's settings provider saves every setting that was not read
    /// yet (and every string) as an empty value, so each settings class is read once before any test saves one,
    /// and the test run's user.config starts anew, so that a run starts from the designer defaults.
    /// </summary>
    internal static class MonoSettings
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void LoadAll()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Mono development team");
            if (Type.GetType("Mono.Runtime") == null || !Directory.Exists(dir))
            {
                dir = null;
            }
            foreach (string old in dir == null ? new string[0] : Directory.GetDirectories(dir, "valviRel.Tests*"))
            {
                Directory.Delete(old, true);
            }
            var types = typeof(MonoSettings).Assembly.GetReferencedAssemblies().Select(n => System.Reflection.Assembly.Load(n))
                .SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .Where(t => typeof(ApplicationSettingsBase).IsAssignableFrom(t) && t.GetProperty("Default") != null).Distinct();
            foreach (var t in types)
            {
                var settings = (ApplicationSettingsBase)t.GetProperty("Default").GetValue(null);
                foreach (SettingsProperty p in settings.Properties)
                {
                    var unused = settings[p.Name];
                }
            }
        }
    }
}
