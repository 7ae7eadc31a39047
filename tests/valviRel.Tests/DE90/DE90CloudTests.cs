using System.Collections.Generic;
using System.IO;
using Cloud;
using valviRel.de90_support_lib.Model;
using valviRel.Tests.Cloud;
using valviRel.Utilities;
using Xunit;
using P = valviRel.de90_support_lib.Model.DE90_ParameterListe.DE90_PARAMETER_LISTE;

namespace valviRel.Tests.DE90
{
    /// <summary>
    /// Loading a device's configuration from the cloud by its serial number, as ReadFromCloud does it:
    /// Serial2CloudUrl, NextCloudClient.Download, DE90_Model.Data2Parameter (ReadFromByteArray, then OpenDataFile
    /// with the record; see DE90FileTests for the header block).
    /// </summary>
    [Collection("Cloud")]
    public class DE90CloudTests
    {
        private readonly CloudServerFixture server;

        public DE90CloudTests(CloudServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ReadFromCloud_LoadsTheConfigurationStoredUnderTheSerialNumber()
        {
            // the encrypted .dat where Serial2CloudUrl("1234567.01.123") points
            string dir = Path.Combine(server.ShareDir, "AB12xx", "AB1234xx");
            string plain = Path.GetTempFileName();
            Directory.CreateDirectory(dir);
            try
            {
                DE90FileTests.SaveChanged(plain);
                new Encrypt().EncryptFile(plain, Path.Combine(dir, DE90FileTests.Serial + ".dat"));
            }
            finally
            {
                File.Delete(plain);
            }

            DataBufferClass buffer = new DataBufferClass();
            Assert.True(new NextCloudClient().Download("/AB12xx/AB1234xx/" + DE90FileTests.Serial + ".dat", ref buffer));
            List<List<string>> record = new DE90_Model().ReadFromByteArray(buffer);

            Assert.Contains("Seriennummer: " + DE90FileTests.Serial, record[0]);
            DE90_Parameter_DataClass data = DE90FileTests.Open("", record);
            Assert.Equal("Halle 3", data.GetParameterValue(P.LABEL));
            Assert.Equal("-0.25", data.GetParameterValue(P.K1_OFFSET));
        }
    }
}
