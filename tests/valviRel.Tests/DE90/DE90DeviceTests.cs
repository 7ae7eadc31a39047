/*
 * Each test writes Table to a temporary file, starts a DeviceFixture serving it, reads the device
 * info through USBItem and reads every parameter into a DE90_Parameter_DataClass built with the
 * shipped definition file. Writes are checked by reading the device again into a fresh data
 * object, so an assertion reflects what the device holds and not what the local object cached.
 * xUnit builds the class anew for each test and calls Dispose afterwards, so every test starts
 * from the unchanged Table. The usb field keeps the connection of the last ReadDeviceInfo for the
 * real-time test.
 */
using System;
using System.IO;
using valviRel.common_lib.Model;
using valviRel.Communication.USB;
using valviRel.de90_support_lib.Content.RealTimeUserControl.ViewModel;
using valviRel.de90_support_lib.Model;
using valviRel.DeviceInfo;
using valviRel.UserAuthentification;
using valviRel.Tests.Communication;
using valviRel.Utilities;
using Xunit;
using P = valviRel.de90_support_lib.Model.DE90_ParameterListe.DE90_PARAMETER_LISTE;

namespace valviRel.Tests.DE90
{
    /// <summary>
    /// The DE90 parameter jobs as the view model calls them (DE90_Parameter_DataClass with the shipped definition
    /// file) against the device stand-in. Opening a .cfg, the offline profile and loading from the cloud: DE90FileTests
    /// and DE90CloudTests.
    /// </summary>
    public class DE90DeviceTests : IDisposable
    {
        // index;type;writeEnable;accessLevel;count;value[;min;max] (type 1 single, 2 uint32, 3 uint16, 5 uint8, 6 string,
        // 8 int32); 19 is in the ADC group, 207 in the DAC group, 219-229 the AA1 limits SendData looks at; 700 is an
        // index the definition file does not know
        private const string Table =
            "0;6;1;0;16;Halle3\n" +
            "5;5;1;0;;1\n" +
            "19;8;1;0;;100\n" +
            "207;3;1;0;;2000\n" +
            "219;1;1;0;;0\n221;1;1;0;;10.5\n223;1;1;0;;10.5\n225;1;1;0;;0\n227;1;1;0;;21\n229;1;1;0;;21.5\n" +
            "29;2;1;0;;1000;0;600000\n" +
            "31;1;1;0;;0.25;-1;1\n" +
            "255;6;0;0;16;SN4711\n" +
            "700;3;1;0;;7\n";

        /// <summary>
        /// GetTempFileName creates an empty file while the field is initialised, before the
        /// constructor body runs; the constructor then overwrites it with Table.
        /// </summary>
        private readonly string tableFile = Path.GetTempFileName();
        private readonly DeviceFixture device;
        private readonly DE90_ParameterDefine define;

        public DE90DeviceTests()
        {
            File.WriteAllText(tableFile, Table);
            device = new DeviceFixture("DE90", tableFile);
            // The definition file named by the setting supplies the parameter and scale types that
            // ReceiveData attaches to each index read from the device.
            define = new DE90_ParameterDefine(valviRel.Application_Settings.Settings.ParameterDefineFileDE90);
        }

        /// <summary>
        /// Runs after every test: the fixture is disposed first, then the table file is deleted.
        /// </summary>
        public void Dispose()
        {
            device.Dispose();
            File.Delete(tableFile);
        }

        /// <summary>
        /// Set by ReadDeviceInfo and null until it has run; the real-time test hands this same
        /// connection to IntervallTimer_Start.
        /// </summary>
        private USBItem usb;

        private DeviceInfoClass ReadDeviceInfo()
        {
            // Only COMPort is filled in, pointing at the fixture's PortPath; ReadDeviceInfo then
            // fills info from the device, and the assert stops the test if that fails.
            usb = new USBItem(new USBDetector.USB_DeviceProperties() { COMPort = device.PortPath }, new DeviceInfoClass());
            DeviceInfoClass info;
            Assert.True(usb.ReadDeviceInfo(out info));
            return info;
        }

        private DE90_Parameter_DataClass ReadParameters(DeviceInfoClass info)
        {
            // The data object starts with an empty DeviceInfoClass; the device's info read over
            // USB is passed to ReceiveData instead, which returns false when reading fails.
            DE90_Parameter_DataClass data = new DE90_Parameter_DataClass(new DeviceInfoClass(), define, enums.VIEWS.LEFT);
            Assert.True(data.ReceiveData(info));
            return data;
        }

        [Fact]
        public void ReceiveData_ReadsEveryParameterWithItsDefinition()
        {
            DE90_Parameter_DataClass data = ReadParameters(ReadDeviceInfo());

            Assert.True(data.DataValid);
            Assert.Equal("Halle3", data.GetParameterValue(P.LABEL));
            Assert.Equal("SN4711", data.GetParameterValue(P.WERK_SERIENNUMMER));
            Assert.Equal("1000", data.GetParameterValue(P.K1_DAMP));
            // Compared as a number rather than as text, so the test does not depend on how the
            // single value is formatted.
            Assert.Equal(0.25, Converter.StringToDouble(data.GetParameterValue(P.K1_OFFSET)));
            Assert.Equal(DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.STRING, data.GetParameter(P.LABEL).ParameterType);
            Assert.Equal(DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE_TIME, data.GetParameter(P.K1_DAMP).ScaleType);
            Assert.False(data.GetParameter(P.K1_DAMP).IsParameterUnknown);
        }

        [Fact]
        public void ReceiveData_KeepsAnUnknownIndexAndTheRest()
        {
            DE90_Parameter_DataClass data = ReadParameters(ReadDeviceInfo());

            // 14 is the number of rows in Table: indices 0, 5, 19, 207, the six AA1 limits 219 to
            // 229, 29, 31, 255 and 700, so the unknown index 700 is counted and not dropped.
            Assert.Equal(14, data.ParameterCount);
            // ParameterItems is keyed by the parameter index, not by list position.
            DE90_ParameterItem unknown = data.ParameterItems[700];
            Assert.True(unknown.IsParameterUnknown);
            Assert.Equal("7", unknown.ParameterValue);
            Assert.Equal("Halle3", data.GetParameterValue(P.LABEL));
        }

        [Fact]
        public void SendParameter_WritesAChangedValueThatReadsBack()
        {
            DeviceInfoClass info = ReadDeviceInfo();
            DE90_Parameter_DataClass data = ReadParameters(info);

            // Each SendParameter writes only the one named parameter; both values are then checked
            // by a fresh read.
            Assert.True(data.SetParameterValue(P.K1_DAMP, "2500"));
            Assert.True(data.SendParameter(info, P.K1_DAMP));
            Assert.True(data.SetParameterValue(P.LABEL, "Dach"));
            Assert.True(data.SendParameter(info, P.LABEL));

            DE90_Parameter_DataClass again = ReadParameters(info);
            Assert.Equal("2500", again.GetParameterValue(P.K1_DAMP));
            Assert.Equal("Dach", again.GetParameterValue(P.LABEL));
        }

        [Fact]
        public void SendParameter_AValueTheDeviceRefuses_LeavesTheDeviceAsItWas()
        {
            DeviceInfoClass info = ReadDeviceInfo();
            DE90_Parameter_DataClass data = ReadParameters(info);

            // The value 1000 read back for K1_DAMP is index 29's row in Table, whose range is 0 to
            // 600000; 700000 lies above it. The result of SetParameterValue is not asserted, only
            // that the send fails and the device keeps 1000.
            data.SetParameterValue(P.K1_DAMP, "700000");
            Assert.False(data.SendParameter(info, P.K1_DAMP));

            Assert.Equal("1000", ReadParameters(info).GetParameterValue(P.K1_DAMP));
        }

        [Fact]
        public void SendData_ManufacturerDac_SendsTheDacGroupAndNotTheAdcGroup()
        {
            DeviceInfoClass info = ReadDeviceInfo();
            DE90_Parameter_DataClass data = ReadParameters(info);
            // the tree marks what it shows (DE90_TreeMenu.BuildTreeMenu); a manufacturer login shows both groups
            data.GetParameter(P.K1_ADC0).Visibility = true;
            data.GetParameter(P.AA1_DAC_U_0).Visibility = true;
            // Both groups get new values, so the read-back can show which group
            // USER_MANUFACTURER_DAC actually sent: the DAC value becomes 2500 while the ADC value
            // stays at Table's 100.
            data.SetParameterValue(P.K1_ADC0, "150");
            data.SetParameterValue(P.AA1_DAC_U_0, "2500");

            // AsManufacturer sets the login to the DE90 manufacturer only around this call and
            // restores the previous login afterwards.
            DE90MenuTests.AsManufacturer(() => Assert.True(data.SendData(info, DE90_Parameter_DataClass.SEND_USB_OPTIONS.USER_MANUFACTURER_DAC)));

            DE90_Parameter_DataClass again = ReadParameters(info);
            Assert.Equal("2500", again.GetParameterValue(P.AA1_DAC_U_0));
            Assert.Equal("100", again.GetParameterValue(P.K1_ADC0));
        }

        [Fact]
        public void ReadMeasuringValues_FillsTheChannelsOfTheDevice()
        {
            DeviceInfoClass info = ReadDeviceInfo();
            DE90_Parameter_DataClass data = ReadParameters(info);

            Assert.True(data.ReadMeasuringValues(info));
            // The device reports three channels here; the real-time test relies on the same count
            // when it expects IsK3Enable.
            Assert.Equal(3, data.MeasuringValues.ChannelCount);
            Assert.NotEqual("", data.MeasuringValues.GetMeasuringValue(0).MeasuringValueString);

            // the same data restored from a saved document reads measurements too
            var saved = new System.Runtime.Serialization.SerializationInfo(typeof(DE90_Parameter_DataClass), new System.Runtime.Serialization.FormatterConverter());
            // GetObjectData and the serialization constructor make a copy of the object as a saved
            // document would restore it; the copy must read measurements through the same device
            // info.
            data.GetObjectData(saved, new System.Runtime.Serialization.StreamingContext());
            Assert.True(new DE90_Parameter_DataClass(saved, new System.Runtime.Serialization.StreamingContext()).ReadMeasuringValues(info));
        }

        [Fact]
        public void RealTime_TimerReadsMeasurementsIntoTheValuesAndTheLogger()
        {
            DE90_Parameter_DataClass data = ReadParameters(ReadDeviceInfo());
            DE90_RealTimeUserControlViewModel vm = new DE90_RealTimeUserControlViewModel();
            string logger = Path.Combine(device.WorkDir, "logger.csv");
            vm.LoggerFilename = logger;
            vm.CheckBoxLoggerEnable = true;
            // Set to a value other than 1.0 so the assert after the start shows that
            // IntervallTimer_Start resets the axis.
            vm.Y_Max9 = 50;     // left from an earlier run: a start sets the axes back
            // The index is changed to 2 and back to 0, so the final 0 arrives through a change in
            // the setter rather than being the initial value.
            vm.ComboBoxSelectedIndexMinMaxIntervall = 2;
            vm.ComboBoxSelectedIndexMinMaxIntervall = 0;
            Assert.Equal(0, vm.ComboBoxSelectedIndexMinMaxIntervall);

            // Passes the parameter data, the USB connection kept by ReadDeviceInfo and 100 as the
            // interval.
            vm.IntervallTimer_Start(data, usb, 100);
            Assert.Equal(1.0, vm.Y_Max9);
            // the timer ticks on the dispatcher: let it run until two measurements are logged
            for (int i = 0; i < 300 && (!File.Exists(logger) || File.ReadAllLines(logger).Length < 3); i++)
            {
                // DoEvents lets the dispatcher run the timer ticks. The loop makes at most 300
                // rounds with a 20 ms sleep each, about 6 seconds, and stops once the logger has
                // three lines: a header and two measurements.
                DoEvent.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // The timer is stopped before the file is read, so no tick writes to the logger while
            // it is being checked.
            vm.IntervallTimer_Stop();

            string[] lines = File.ReadAllLines(logger);
            Assert.True(lines.Length >= 3);
            // Split gives one field more than there are ';' characters, so this checks that the
            // first data row has 14 separators.
            Assert.Equal(14, lines[1].Split(';').Length - 1);
            Assert.NotEqual("", vm.K1_DP_Value);
            // True because the device reports three channels.
            Assert.True(vm.IsK3Enable);
        }

        [Fact]
        public void SaveDataFile_WritesTheHeaderAndOneRecordPerParameter()
        {
            DE90_Parameter_DataClass data = ReadParameters(ReadDeviceInfo());
            string file = Path.GetTempFileName();
            try
            {
                Assert.True(data.SaveDataFile(file));
                string text = File.ReadAllText(file);

                // The serial number in the header comes from the device info read over USB, not
                // from parameter 255, which holds SN4711.
                Assert.Contains("Seriennummer: SNDE900001", text);
                // A record starts with '@' and the index padded to four digits, followed by the
                // type code and a two-digit count: 16 for this string, 00 for the numbers below.
                Assert.Contains("@0000;6;16;1;Halle3", text);
                Assert.Contains("@0029;2;00;1;1000", text);
                Assert.Contains("@0255;6;16;1;SN4711", text);
                // The index that the definition file does not know is saved as a record like any
                // other.
                Assert.Contains("@0700;3;00;1;7", text);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
