using valviRel.common_lib.Model;
using valviRel.DeviceInfo;
using valviRel.ea1x_support_lib.Model;
using valviRel.Utilities;
using Xunit;

namespace valviRel.Tests.EA1x
{
    /// <summary>
    /// The real-time bookkeeping of EA1x_RealTimeUserControlViewModel: each timer tick reads the measurements
    /// (Touch_Parameter_DataClass.ReadMeasuringValues) and ChartInfoClass stores each value in its
    /// MesswertSpeicher_Druckwert, whose minimum, maximum and mean the view shows. The view model and ChartInfoClass
    /// hold WPF types (Mono cannot load them); the test runs the store they fill.
    /// </summary>
    public class EA1xRealTimeTests
    {
        [Fact]
        public void Measurements_MinMaxMeanOverTheLastValuesKept()
        {
            using (EA1xDevice dev = new EA1xDevice())
            {
                DeviceInfoClass info = dev.ReadDeviceInfo();
                Touch_Parameter_DataClass data = new Touch_Parameter_DataClass(new DeviceInfoClass(), enums.VIEWS.LEFT);
                MesswertSpeicher_Druckwert store = new MesswertSpeicher_Druckwert(3000, 1000); // keeps 3 values
                // a span that is no whole number of intervals keeps the rounded count
                Assert.Equal(7, new MesswertSpeicher_Druckwert(10000, 1500).Speicher_Length);
                Assert.Equal(7, new MesswertSpeicher(10000, 1500).Speicher_Length);

                // the stand-in's channel 1 gives 0, 62.5, 125, 187.5 mbar on the first four reads
                for (int tick = 0; tick < 4; tick++)
                {
                    Assert.True(data.ReadMeasuringValues(info));
                    store.Add(new Druckwert(data.MeasuringValues.GetMeasuringValue(0).MeasuringValueString, 3));
                    if (tick == 2)
                    {
                        Assert.Equal(new Druckwert("0.0 mbar", 3).PValue, store.GetMinValue().PValue);
                        Assert.Equal(new Druckwert("125.0 mbar", 3).PValue, store.GetMaxValue().PValue);
                        Assert.Equal(new Druckwert("62.5 mbar", 3).PValue, store.GetMeanValue().PValue, 6);
                    }
                }

                Assert.Equal(1, data.MeasuringValues.ChannelCount);
                Assert.Equal(new Druckwert("62.5 mbar", 3).PValue, store.GetMinValue().PValue);     // the first value is gone
                Assert.Equal(new Druckwert("125.0 mbar", 3).PValue, store.GetMeanValue().PValue, 6);
            }
        }
    }
}
