using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using valviRel.Application_Settings;
using valviRel.common_lib.Model;
using valviRel.Communication;
using valviRel.de90_support_lib.Model;
using valviRel.DeviceInfo;
using valviRel.Utilities;
using Xunit;
using P = valviRel.de90_support_lib.Model.DE90_ParameterListe.DE90_PARAMETER_LISTE;

namespace valviRel.Tests.DE90
{
    /// <summary>
    /// DE90 .cfg files (DE90_Parameter_DataClass.SaveDataFile / OpenDataFile) and the offline profile that opening
    /// the offline reference file applies. OpenDataFile hands the header block to AnalyseHeader, whose body names
    /// MessageBox (Mono cannot compile it): the tests set what AnalyseHeader sets from the header (the device info,
    /// the firmware version) and give OpenDataFile the blocks after the header.
    /// </summary>
    public class DE90FileTests
    {
        /// <summary>
        /// Used as the device info's serial in Open, checked in the saved header, and used as the
        /// cloud file name.
        /// </summary>
        public const string Serial = "1234567.01.123";
        /// <summary>
        /// Static, so the definition file is read once and shared by every Open call in the test
        /// run.
        /// </summary>
        private static readonly DE90_ParameterDefine Define = new DE90_ParameterDefine(Settings.ParameterDefineFileDE90);
        // the name OpenDataFile compares with (the program's folder + the setting) and the file (this test host
        // gives BaseDirectory without its trailing separator)
        private static string OfflineName => AppDomain.CurrentDomain.BaseDirectory + Settings.OfflineReferenzfile_DE90;
        /// <summary>
        /// Each access calls ReadFromFile anew on the reference file. Here the path is joined with
        /// Path.Combine, unlike the concatenation in OfflineName.
        /// </summary>
        internal static List<List<string>> OfflineBlocks =>
            new Touch_FileIO_Class().ReadFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Settings.OfflineReferenzfile_DE90));

        internal static DE90_Parameter_DataClass Open(string filename, List<List<string>> blocks, enums.VIEWS view = enums.VIEWS.LEFT)
        {
            // The serial and firmware are fixed here whatever the opened file's header says, since
            // the header block is not passed on.
            DeviceInfoClass info = new DeviceInfoClass() { DeviceType = "DE90", SerialNumber = Serial, FwRev = "1.50" };
            DE90_Parameter_DataClass data = new DE90_Parameter_DataClass(info, Define, view);
            // Looks the private field up by name; if it were renamed, GetField would return null
            // and SetValue would throw a NullReferenceException.
            typeof(DE90_Parameter_DataClass).GetField("MyFirmwareVersion", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(data, new FirmwareVersion(info.FwRev));
            Assert.True(data.OpenDataFile(filename, enums.FILE_OPTION.DATA_RECORD, null,
                blocks.SkipWhile(b => b.Count == 0 || !b[0].StartsWith("/*")).ToList()));
            return data;
        }

        /// <summary>
        /// The full offline reference configuration (496 parameters) with some values changed, saved to a .cfg file.
        /// </summary>
        internal static DE90_Parameter_DataClass SaveChanged(string file)
        {
            // An empty filename, so the data is opened from the reference blocks without the
            // offline reference name.
            DE90_Parameter_DataClass data = Open("", OfflineBlocks);
            Assert.True(data.SetParameterValue(P.LABEL, "Halle 3"));
            Assert.True(data.SetParameterValue(P.K1_DAMP, "2500"));
            Assert.True(data.SetParameterValue(P.K1_OFFSET, "-0.25"));
            // The object is returned so that callers can compare the reopened values with the ones
            // saved.
            Assert.True(data.SaveDataFile(file));
            return data;
        }

        [Theory]
        [InlineData(enums.FILE_OPTION.PLAIN)]
        [InlineData(enums.FILE_OPTION.ENCRYPTED)]
        public void SavedCfg_OpensAgainWithTheSameValues(enums.FILE_OPTION option)
        {
            // Both temporary files are deleted in finally, including the encrypted one that the
            // PLAIN case never writes.
            string file = Path.GetTempFileName(), encrypted = Path.GetTempFileName();
            try
            {
                DE90_Parameter_DataClass data = SaveChanged(file);
                List<List<string>> blocks;
                if (option == enums.FILE_OPTION.ENCRYPTED)
                {
                    // The encrypted case encrypts the saved file and reads it back through
                    // ReadFromFile_Encrypted, so both paths must produce the same blocks.
                    new Encrypt().EncryptFile(file, encrypted);
                    blocks = new Touch_FileIO_Class().ReadFromFile_Encrypted(encrypted);
                }
                else
                    blocks = new Touch_FileIO_Class().ReadFromFile(file);

                // The header block is still present in what was read; only Open drops it.
                Assert.Contains("Seriennummer: " + Serial, blocks[0]);
                DE90_Parameter_DataClass opened = Open(file, blocks);
                // Every line starting with '@' in the saved file is one parameter record, so the
                // opened count must equal that line count.
                Assert.Equal(File.ReadAllLines(file).Count(l => l.StartsWith("@")), opened.ParameterCount);
                foreach (DE90_ParameterItem item in opened.ParameterItems.Values)
                {
                    // The saved object is looked up by parameter index, so the comparison does not
                    // depend on the order of ParameterItems.
                    DE90_ParameterItem saved = data.GetParameter(item.ParameterIndex);
                    Assert.Equal(saved.ParameterValue, item.ParameterValue);
                    Assert.Equal(saved.ParameterType, item.ParameterType);
                    Assert.Equal(saved.WriteEnable, item.WriteEnable);
                }
                Assert.Equal("Halle 3", opened.GetParameterValue(P.LABEL));
                Assert.Equal("2500", opened.GetParameterValue(P.K1_DAMP));
                Assert.Equal("-0.25", opened.GetParameterValue(P.K1_OFFSET));
            }
            finally
            {
                File.Delete(file);
                File.Delete(encrypted);
            }
        }

        // The offline dialog stores the chosen profile (Properties.DE90, per side); opening the reference file
        // (MainWindowViewModel's offline command) applies it to that side's data.
        [Theory]
        [InlineData(enums.VIEWS.LEFT, "-1", "1", "4", "3", "1", "4", "1", "0")]       // -1 ... +1 mbar, no input 2, 4..20 mA
        [InlineData(enums.VIEWS.RIGHT, "0", "10000", "0", "0", "255", "0", "0", "1")] // 0 ... 10000 Pa, 0 ... 250 Pa, Modbus
        public void OpeningTheOfflineReferenceFile_SetsTheSidesProfile(enums.VIEWS view, string k1Anf, string k1Ende, string k1Einheit,
            string k1Nachkomma, string anzeige, string aa1Typ, string aa1Aktiv, string modbus)
        {
            // These are shared application settings, so their values are saved and put back for
            // any test that runs later.
            var de90 = valviRel.Application_Settings.Properties.DE90.Default;
            int[] old = { de90.OFFLINE_DE90_MESSBEREICH1_LEFT, de90.OFFLINE_DE90_MESSBEREICH2_LEFT, de90.OFFLINE_DE90_ANALOGAUSGAENGE_LEFT,
                          de90.OFFLINE_DE90_MESSBEREICH1_RIGHT, de90.OFFLINE_DE90_MESSBEREICH2_RIGHT, de90.OFFLINE_DE90_ANALOGAUSGAENGE_RIGHT };
            // Both sides get different values, so each InlineData row checks that only its own
            // side's settings reach the data.
            de90.OFFLINE_DE90_MESSBEREICH1_LEFT = 13;
            de90.OFFLINE_DE90_MESSBEREICH2_LEFT = 0;
            de90.OFFLINE_DE90_ANALOGAUSGAENGE_LEFT = 3;
            de90.OFFLINE_DE90_MESSBEREICH1_RIGHT = 39;
            de90.OFFLINE_DE90_MESSBEREICH2_RIGHT = 32;
            de90.OFFLINE_DE90_ANALOGAUSGAENGE_RIGHT = 4;
            DE90_Parameter_DataClass data;
            try
            {
                // Passing the same name that OpenDataFile compares with makes it apply the
                // profile; the settings are restored even if Open throws.
                data = Open(OfflineName, OfflineBlocks, view);
            }
            finally
            {
                de90.OFFLINE_DE90_MESSBEREICH1_LEFT = old[0];
                de90.OFFLINE_DE90_MESSBEREICH2_LEFT = old[1];
                de90.OFFLINE_DE90_ANALOGAUSGAENGE_LEFT = old[2];
                de90.OFFLINE_DE90_MESSBEREICH1_RIGHT = old[3];
                de90.OFFLINE_DE90_MESSBEREICH2_RIGHT = old[4];
                de90.OFFLINE_DE90_ANALOGAUSGAENGE_RIGHT = old[5];
            }

            // Opening the reference file puts the data into offline mode, and the profile values
            // are checked after that.
            Assert.True(data.OfflineModus);
            Assert.Equal(k1Anf, data.GetParameterValue(P.K1_WERK_RANGE_ANF));
            Assert.Equal(k1Ende, data.GetParameterValue(P.K1_WERK_RANGE_ENDE));
            Assert.Equal(k1Einheit, data.GetParameterValue(P.K1_WERK_EINHEIT));
            Assert.Equal(k1Nachkomma, data.GetParameterValue(P.K1_ZAHLENFORMAT));
            Assert.Equal(anzeige, data.GetParameterValue(P.MESSWERTANZEIGE));
            Assert.Equal(aa1Typ, data.GetParameterValue(P.AA1_TYP));
            Assert.Equal(aa1Aktiv, data.GetParameterValue(P.AA1_WERK_AKTIV));
            Assert.Equal(modbus, data.GetParameterValue(P.MODBUS_AKTIVE));
        }
    }
}
