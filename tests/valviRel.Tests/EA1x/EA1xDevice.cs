/*
 * Converts the offline reference .cfg for EA15 or EA16 into rows in the format DeviceFixture
 * reads, writes them to a temporary file and starts the fixture with the type and a "--fw"
 * firmware argument. Read and ReadDeviceInfo then read that device over USB as the parameter tests
 * need, and Dispose stops the fixture and deletes the table file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using valviRel.common_lib.Model;
using valviRel.Communication.USB;
using valviRel.DeviceInfo;
using valviRel.ea1x_support_lib.Model;
using valviRel.Tests.Communication;
using Xunit;

namespace valviRel.Tests.EA1x
{
    /// <summary>
    /// An EA15/EA16 device stand-in whose parameter table is the program's offline reference file
    /// (Offline/EA15.cfg or EA16.cfg beside the assembly), turned into the stand-in's table format.
    /// </summary>
    public sealed class EA1xDevice : IDisposable
    {
        public DeviceFixture Fixture { get; private set; }
        public string TableFile { get; private set; }

        /// <summary>
        /// Maps the .cfg type names to the table's numeric codes; a type name that is not listed
        /// makes TableFromCfg throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, int> TypeCodes = new Dictionary<string, int>
        {
            { "TYPE_DOUBLE", 0 }, { "TYPE_UINT32", 2 }, { "TYPE_UINT16", 3 }, { "TYPE_UINT8", 5 }, { "TYPE_STRING", 6 }, { "TYPE_DOUBLE_ARR", 7 },
        };

        /// <param name="indices">the parameters of the table (null: all of the reference file)</param>
        public EA1xDevice(string type = "EA15", string firmware = "1.60", int[] indices = null)
        {
            // With indices null every row is kept; otherwise only rows whose first field parses to
            // a listed index, so indices {305, 306} gives a two-row table.
            TableFile = Path.GetTempFileName();
            File.WriteAllLines(TableFile, TableFromCfg(ReferenceFile(type))
                .Where(l => indices == null || indices.Contains(int.Parse(l.Split(';')[0], CultureInfo.InvariantCulture))));
            Fixture = new DeviceFixture(type, TableFile, "--fw", firmware);
        }

        public static string ReferenceFile(string type)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Offline", type + ".cfg");
        }

        // "index;type;writeEnable;accessLevel;count;value" for each "/** ..." block of a .cfg file
        private static IEnumerable<string> TableFromCfg(string cfg)
        {
            string[] lines = File.ReadAllLines(cfg);
            for (int i = 0; i < lines.Length; i++)
            {
                if (!lines[i].StartsWith("/**"))
                    continue;
                // String types carry an extra count at w[2], which shifts writeEnable and access
                // one field to the right compared with the other types.
                string[] w = lines[i + 1].Split(';');
                bool text = w[1] == "TYPE_STRING";
                string we = text ? w[3] : w[2], acc = text ? w[4] : w[3];
                string[] at = lines[i + 2].Substring(2).Split(';');
                // Parsing and reprinting drops leading zeros, for example "0019" becomes "19", to
                // match the index form the filter above parses.
                string index = int.Parse(at[0], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                string count = text ? w[2] : "", value = at[1];
                if (w[1] == "TYPE_DOUBLE_ARR")
                {
                    // The 30 lines after the index line are read as invariant-culture doubles and
                    // hex-encoded in BitConverter's byte order; the count is fixed at 480, which
                    // is 60 doubles of 8 bytes each.
                    IEnumerable<double> pairs = lines.Skip(i + 3).Take(30)
                        .SelectMany(l => l.Substring(2).Split(';').Select(x => double.Parse(x, CultureInfo.InvariantCulture)));
                    value = "0x" + string.Concat(pairs.SelectMany(BitConverter.GetBytes).Select(b => b.ToString("x2")));
                    count = "480";
                }
                // Any writeEnable text other than "ENABLE" becomes 0.
                yield return string.Join(";", index, TypeCodes[w[1]], we == "ENABLE" ? "1" : "0", acc, count, value);
            }
        }

        public DeviceInfoClass ReadDeviceInfo()
        {
            USBItem item = new USBItem(new USBDetector.USB_DeviceProperties() { COMPort = Fixture.PortPath }, new DeviceInfoClass());
            DeviceInfoClass info;
            Assert.True(item.ReadDeviceInfo(out info));
            return info;
        }

        // as ParameteringUserControlViewModel.ReadUSBData reads a device into its left window
        public Touch_Parameter_DataClass Read()
        {
            // The data object starts with an empty device info; the info read over USB is passed
            // to ReceiveData, which must succeed.
            Touch_Parameter_DataClass data = new Touch_Parameter_DataClass(new DeviceInfoClass(), enums.VIEWS.LEFT);
            Assert.True(data.ReceiveData(ReadDeviceInfo()));
            return data;
        }

        public void Dispose()
        {
            // The fixture is stopped first, then its table file is deleted.
            Fixture.Dispose();
            File.Delete(TableFile);
        }
    }
}
