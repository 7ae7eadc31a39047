using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using valviRel.common_lib.Model;
using valviRel.Communication;
using valviRel.de90_support_lib.Model;
using valviRel.DeviceInfo;
using Xunit;
using P = valviRel.de90_support_lib.Model.DE90_ParameterListe.DE90_PARAMETER_LISTE;

namespace valviRel.Tests.Main
{
    /// <summary>
    /// The offline data commands of the main window open the reference file of the device family
    /// (Settings.OfflineReferenzfile_XX: Offline/XX.cfg beside the program, shipped with de90_support_lib) and OpenDataFile applies the
    /// profile chosen in the offline dialog (OfflineOptions_XX). OpenDataFile's header check (AnalyseHeader)
    /// names MessageBox, which Mono cannot compile: the test reads the file's parameter blocks as OpenDataFile
    /// does after the header (AnalyseData, with the firmware version the header gives) and then applies the profile.
    /// </summary>
    public class OfflineReferenceFileTests
    {
        private static object CallPrivate(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        // profile (the DE90 one: DE90FileTests): measuring range 0 ... 10 mbar (0 ... 25 Pa for the DE91, 0 ... 40 mbar for the DD90) on the
        // channel the device measures with, analog output index 2 (AA type 3, AA1 active)
        [Theory]
        [InlineData("DE91", "OFFLINE_DE91_MESSBEREICH2_LEFT", 1, "OFFLINE_DE91_ANALOGAUSGAENGE_LEFT", P.K2_WERK_RANGE_ENDE, "25")]
        [InlineData("DD90", "OFFLINE_DD90_MESSBEREICH2_LEFT", 1, "OFFLINE_DD90_ANALOGAUSGAENGE_LEFT", P.K2_WERK_RANGE_ENDE, "40")]
        [InlineData("FT90", "OFFLINE_FT90_MESSBEREICH1_LEFT", 6, "OFFLINE_FT90_ANALOGAUSGAENGE_LEFT", P.K2_WERK_RANGE_ENDE, "10")]
        public void ReferenceFile_OpensAndTakesTheOfflineProfile(string device, string rangeSetting, int range, string aaSetting, P rangeEnd, string end)
        {
            // the program puts BaseDirectory (ends with a separator on Windows, not in the Mono test host) before it
            string fname = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Application_Settings.Settings.OfflineReferenzfile_DE90.Replace("DE90", device));
            List<List<string>> blocks = new Touch_FileIO_Class().ReadFromFile(fname);

            var define = new DE90_ParameterDefine(Application_Settings.Settings.ParameterDefineFileDE90);
            var data = new DE90_Parameter_DataClass(new DeviceInfoClass() { DeviceType = device }, define, enums.VIEWS.LEFT);
            // what AnalyseHeader takes from the header ("Parameter: 1.50")
            typeof(DE90_Parameter_DataClass).GetField("MyFirmwareVersion", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(data, new FirmwareVersion("1.50"));
            List<List<string>> parameterBlocks = blocks.Where(b => b.Count > 0 && b[0].StartsWith("/*")).ToList();
            foreach (List<string> block in parameterBlocks)
                Assert.True((bool)CallPrivate(data, "AnalyseData", block));
            Assert.Equal(parameterBlocks.Count, data.ParameterCount);
            data.DataValid = true;   // as OpenDataFile sets it before it applies the profile

            var settings = (System.Configuration.ApplicationSettingsBase)typeof(Application_Settings.Properties.DE90).Assembly
                .GetType("valviRel.Application_Settings.Properties." + device).GetProperty("Default").GetValue(null);
            object oldRange = settings[rangeSetting], oldAA = settings[aaSetting];
            settings[rangeSetting] = range;
            settings[aaSetting] = 2;
            try
            {
                CallPrivate(data, "OfflineOptions_" + device);
            }
            finally
            {
                settings[rangeSetting] = oldRange;
                settings[aaSetting] = oldAA;
            }

            Assert.Equal(end, data.GetParameter(rangeEnd).ParameterValue);
            Assert.Equal("3", data.GetParameter(P.AA1_TYP).ParameterValue);
            Assert.Equal("1", data.GetParameter(P.AA1_WERK_AKTIV).ParameterValue);
        }
    }
}
