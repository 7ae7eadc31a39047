using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using valviRel.Application_Settings;
using valviRel.common_lib.Behaviors;
using valviRel.common_lib.Model;
using valviRel.Communication;
using valviRel.DeviceInfo;
using valviRel.ea1x_support_lib.Content.ParameteringUserControl.ViewModel;
using valviRel.ea1x_support_lib.Model;
using Xunit;

namespace valviRel.Tests.EA1x
{
    /// <summary>
    /// EA15 parameters (ea1x_support_lib Touch_Parameter_DataClass) against the device stand-in holding the offline reference
    /// table, called as ParameteringUserControlViewModel calls them. The view model itself holds WPF types that Mono
    /// cannot load, so the tests start at the data class.
    /// </summary>
    public class EA1xParameterTests
    {
        private static object CallPrivate(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        // SendData_All writes what the side menu tree enables. The tree fills that list while it builds its items
        // from the view model (WPF); here the test enables the given parameters.
        private static SideMenuTree TreeEnabling(IEnumerable<int> indices)
        {
            SideMenuTree tree = new SideMenuTree(enums.VIEWS.LEFT);
            var enabled = (Dictionary<int, bool>)typeof(SideMenuTree).GetField("ParameterEnableDictionary", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree);
            foreach (int i in indices)
                enabled[i] = true;
            return tree;
        }

        private static IEnumerable<ParameterItem> Parameters(Touch_Parameter_DataClass data)
        {
            return Enumerable.Range(0, data.ParameterCount).Select(data.GetParameterFromListIndex);
        }

        [Fact]
        public void ReadEA15_GivesEveryParameterItsDefinition()
        {
            using (EA1xDevice dev = new EA1xDevice())
            {
                Touch_Parameter_DataClass data = dev.Read();

                Assert.True(data.DataValid);
                Assert.Equal("EA15", data.DeviceType);
                Assert.Equal(File.ReadAllLines(dev.TableFile).Length, data.ParameterCount);
                Assert.DoesNotContain(Parameters(data), p => p.Description == TouchDefinesClass.UNKNOWN_PARAMETER_KENNUNG);
                Assert.Equal("Linear", data.ParameterData2DataGrid(32, data.GetParameterValueFromParameterIndex(32)));
                Assert.Equal("bar", data.GetUnit(289));
                Assert.Equal(2, data.GetLowerLimit(data.GetParameterFromParameterIndex(452)));
            }
        }

        [Fact]
        public void WriteAll_WritesTheParametersTheTreeEnables()
        {
            bool single = Settings.SendSingleParameter;
            using (EA1xDevice dev = new EA1xDevice())
            {
                Touch_Parameter_DataClass data = dev.Read();
                data.SetParameterValueFromParameterIndex(305, "Tank 7");
                data.SetParameterValueFromParameterIndex(289, "2.5");
                data.SetParameterValueFromParameterIndex(32, "1");
                data.SetParameterValueFromParameterIndex(19, "50");
                Settings.SendSingleParameter = false;
                try
                {
                    Assert.True(data.SendData(dev.Fixture.PortPath, TreeEnabling(Parameters(data).Select(p => p.Index).Where(i => i != 19))));
                }
                finally
                {
                    Settings.SendSingleParameter = single;
                }

                Touch_Parameter_DataClass back = dev.Read();
                Assert.Equal("Tank 7", back.GetParameterValueFromParameterIndex(305));
                Assert.Equal(2.5, back.GetParameterFromParameterIndex(289).ValueToDouble);
                Assert.Equal("1", back.GetParameterValueFromParameterIndex(32));
                Assert.Equal("80", back.GetParameterValueFromParameterIndex(19)); // not enabled in the tree
            }
        }

        [Fact]
        public void WriteSingle_SendsEachParameterByItself()
        {
            bool single = Settings.SendSingleParameter;
            // one frame a parameter: the display options and the Modbus slave keep the test short
            int[] indices = { 19, 304, 305, 306, 307, 347, 350, 354, 404, 405, 406, 407, 408, 409, 410, 411, 416 };
            using (EA1xDevice dev = new EA1xDevice(indices: indices))
            {
                Touch_Parameter_DataClass data = dev.Read();
                data.SetParameterValueFromParameterIndex(305, "Halle 2");
                data.SetParameterValueFromParameterIndex(404, "17");
                Settings.SendSingleParameter = true;
                try
                {
                    Assert.True(data.SendData(dev.Fixture.PortPath, new SideMenuTree(enums.VIEWS.LEFT)));
                }
                finally
                {
                    Settings.SendSingleParameter = single;
                }

                Touch_Parameter_DataClass back = dev.Read();
                Assert.Equal("Halle 2", back.GetParameterValueFromParameterIndex(305));
                Assert.Equal("17", back.GetParameterValueFromParameterIndex(404));
            }
        }

        // OpenDataFile asks with a MessageBox in its header check (AnalyseHeader), which Mono cannot compile; the
        // test opens the parameter blocks as OpenDataFile does after the header (AnalyseData, Text2Bin).
        [Fact]
        public void SaveCfg_ItsParameterBlocksOpenToTheSameValues()
        {
            string fname = Path.GetTempFileName();
            try
            {
                using (EA1xDevice dev = new EA1xDevice())
                {
                    Touch_Parameter_DataClass data = dev.Read();
                    data.SetParameterValueFromParameterIndex(305, "Tank 7");
                    data.SetParameterValueFromParameterIndex(291, "-0.25");
                    Assert.True(data.SaveDataFile(fname, new SideMenuTree(enums.VIEWS.LEFT)));

                    List<List<string>> blocks = new Touch_FileIO_Class().ReadFromFile(fname);
                    Assert.Contains("Device: EA15", blocks.SelectMany(b => b));
                    Assert.Contains("F/W-Version: 1.60", blocks.SelectMany(b => b));

                    Touch_Parameter_DataClass opened = new Touch_Parameter_DataClass(new DeviceInfoClass(), enums.VIEWS.LEFT);
                    foreach (List<string> block in blocks.Where(b => b.Count > 0 && b[0].StartsWith("/**")))
                        Assert.True((bool)CallPrivate(opened, "AnalyseData", block));

                    Assert.Equal(data.ParameterCount, opened.ParameterCount);
                    foreach (var pair in Parameters(data).Zip(Parameters(opened), (p, q) => new { p, q }))
                    {
                        Assert.Equal(pair.p.Index, pair.q.Index);
                        Assert.Equal(pair.p.ParameterType, pair.q.ParameterType);
                        Assert.Equal(pair.p.WriteEnable, pair.q.WriteEnable);
                        Assert.Equal(pair.p.AccessLevel, pair.q.AccessLevel);
                        Assert.True(pair.q.Text2Bin());
                        Assert.Equal(pair.p.SioByteArray.Take(pair.p.SioByteCount), pair.q.SioByteArray.Take(pair.q.SioByteCount));
                    }
                }
            }
            finally
            {
                File.Delete(fname);
            }
        }

        // OpenDataFile applies the profile chosen in the offline dialog (Properties.EA1x) when it opens the
        // reference file; the options are the hardware parameters SendUSBData's CheckDevice compares.
        [Theory]
        [InlineData("OfflineOptions_EA15", 3, "4", "0", "1")]   // EA15 4 channels, Modbus: no relays
        [InlineData("OfflineOptions_EA16", 2, "2", "1", "1")]   // EA16 2 channels, Modbus: relays stay
        [InlineData("OfflineOptions_EA15", 0, "2", "1", "0")]   // EA15 2 channels, analog
        public void OfflineProfile_SetsTheHardwareOptions(string options, int profile, string channels, string relays, string modbus)
        {
            var ea1x = valviRel.Application_Settings.Properties.EA1x.Default;
            int old15 = ea1x.OFFLINE_EA15_AUSFUEHRUNG_LEFT, old16 = ea1x.OFFLINE_EA16_AUSFUEHRUNG_LEFT;
            using (EA1xDevice dev = new EA1xDevice())
            {
                Touch_Parameter_DataClass data = dev.Read();
                data.SetParameterValueFromParameterIndex(410, "9");
                ea1x.OFFLINE_EA15_AUSFUEHRUNG_LEFT = profile;
                ea1x.OFFLINE_EA16_AUSFUEHRUNG_LEFT = profile;
                try
                {
                    CallPrivate(data, options);
                }
                finally
                {
                    ea1x.OFFLINE_EA15_AUSFUEHRUNG_LEFT = old15;
                    ea1x.OFFLINE_EA16_AUSFUEHRUNG_LEFT = old16;
                }

                Assert.Equal(channels, data.GetParameterValueFromParameterIndex(410));
                Assert.Equal(relays, data.GetParameterValueFromParameterIndex(411));
                Assert.Equal(modbus, data.GetParameterValueFromParameterIndex(416));
                Assert.Equal("0", data.GetParameterValueFromParameterIndex(419));
            }
        }

        // GetDataGridItem keeps GetAccess(...).ToString() as the row's UserAccess; the grid filter (common_lib
        // XamDataGridBehavior) shows the rows whose UserAccess is named ACCESS_VIEW or ACCESS_MODIFY, and the editor
        // opens for ACCESS_LIST.WRITE (the enum also holds the names ea1x_support_lib uses for the same values).
        [Theory]
        [InlineData(ParameterItem.ACCESS_LEVEL_LIST.LEVEL1, 1, XamDataGridBehavior_Left.Behavior_ACCESS_LIST.ACCESS_VIEW)]
        [InlineData(ParameterItem.ACCESS_LEVEL_LIST.LEVEL2, 2, XamDataGridBehavior_Left.Behavior_ACCESS_LIST.ACCESS_MODIFY)]
        public void GridRowAccess_IsNamedAsTheGridFilterKeepsIt(ParameterItem.ACCESS_LEVEL_LIST level, int user, XamDataGridBehavior_Left.Behavior_ACCESS_LIST shown)
        {
            Touch_Parameter_DataClass data = new Touch_Parameter_DataClass(new DeviceInfoClass(), enums.VIEWS.LEFT);
            string access = data.GetAccess(new ParameterItem() { AccessLevel = level }, user).ToString();

            Assert.Equal(shown.ToString(), access);
            Assert.Equal(shown == XamDataGridBehavior_Left.Behavior_ACCESS_LIST.ACCESS_MODIFY,
                         access == valviRel.UserAuthentification.EA1x.AccessLevelClass.ACCESS_LIST.WRITE.ToString());
        }

        // The view model (which Mono cannot load) fills the editors with ParameterData2DataGrid's text and its confirm
        // passes the editor's value on as given: a chosen list text, looked up in the define's TextList, is stored as
        // that entry's index, a typed text as typed.
        [Fact]
        public void ConfirmedListText_IsStoredAsItsEntryIndex_TypedTextAsGiven()
        {
            using (EA1xDevice dev = new EA1xDevice(indices: new[] { 305, 306 }))
            {
                Touch_Parameter_DataClass data = dev.Read();
                List<string> entries = data.GetParameterFromParameterIndex(306).Define.TextList;
                Assert.True(data.SetParameterValueFromParameterIndex(306, entries.IndexOf("JJJJ-MM-TT").ToString()));
                Assert.True(data.SetParameterValueFromParameterIndex(305, "Kessel 3"));

                Assert.Equal("JJJJ-MM-TT", data.ParameterData2DataGrid(306, data.GetParameterValueFromParameterIndex(306)));
                Assert.Equal("Kessel 3", data.ParameterData2DataGrid(305, data.GetParameterValueFromParameterIndex(305)));

                data.SetParameterValueFromParameterIndex(306, entries.Count.ToString());
                Assert.Equal("---", data.ParameterData2DataGrid(306, data.GetParameterValueFromParameterIndex(306)));
            }
        }

        // CheckLimits (COMBO_EDITOR) flags a list value that has no entry, for which GetComboBoxParameterValue answers "---".
        [Fact]
        public void ListValueOutsideTheList_IsFlagged()
        {
            using (EA1xDevice dev = new EA1xDevice(indices: new[] { 306 }))
            {
                Touch_Parameter_DataClass data = dev.Read();
                ParameterItem format = data.GetParameterFromParameterIndex(306);
                Assert.True(data.CheckLimits(format, format.Define, null));

                data.SetParameterValueFromParameterIndex(306, "7");
                Assert.False(data.CheckLimits(format, format.Define, null));
            }
        }

        // Firmware below 1.40 knows the first three characteristic functions: a higher one is stored as 0, also when the
        // value is set by the parameter's position in the list.
        [Fact]
        public void ValueSetByListPosition_IsCheckedForTheFirmwareByItsParameter()
        {
            using (EA1xDevice dev = new EA1xDevice(firmware: "1.30", indices: new[] { 19, 32 }))
            {
                Touch_Parameter_DataClass data = dev.Read();
                int position = Enumerable.Range(0, data.ParameterCount).First(i => data.GetParameterFromListIndex(i).Index == 32);

                Assert.True(data.SetParameterValueFromListIndex(position, "3"));
                Assert.Equal("0", data.GetParameterValueFromParameterIndex(32));
            }
        }

        [Fact]
        public void Search_FindsAParameterByNameAndByValue()
        {
            using (EA1xDevice dev = new EA1xDevice())
            {
                Touch_Parameter_DataClass data = dev.Read();
                data.SetParameterValueFromParameterIndex(305, "Kessel 3");

                data.NewSearch("Gerätebezeichnung");
                Assert.Equal("305,", data.SearchFilterString);

                data.NewSearch("Kessel 3");
                Assert.Equal("305,", data.SearchFilterString);
                Assert.True(data.GetSearchResult(305));
                Assert.False(data.GetSearchResult(19));

                data.NewSearch("Stromsignal");
                Assert.Equal(new[] { "245", "246", "254", "255", "263", "264", "272", "273" },
                             data.SearchFilterString.TrimEnd(',').Split(',').OrderBy(s => s));
            }
        }
    }
}
