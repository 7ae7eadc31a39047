using System.Collections.Generic;
using System.IO;
using Cloud;
using valviRel.de90_support_lib.Model;
using valviRel.Tests.Cloud;
using valviRel.Utilities;
using Xunit;

namespace valviRel.Tests.DE90
{
    /// <summary>
    /// Loading a DE90 configuration from the cloud by serial number (ReadFromCloud): the encrypted .dat file
    /// under /AB&lt;sn0..1&gt;xx/AB&lt;sn0..3&gt;xx/&lt;sn&gt;.dat is downloaded and split into the header and parameter
    /// records DE90_Model.Data2Parameter hands to the data set. The data set's header analysis names MessageBox,
    /// so Mono stops before Data2Parameter; the test runs the path up to it.
    /// </summary>
    public class DE90CloudTests : IClassFixture<CloudServerFixture>
    {
        private readonly CloudServerFixture server;

        public DE90CloudTests(CloudServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void DownloadBySerialNumber_GivesTheHeaderAndTheParameterRecords()
        {
            const string sn = "12.34.56";
            const string cfg = "Gerätetyp: DE90\r\nSeriennummer: 12.34.56\r\n\r\n/* Gerät › Bezeichnung */\r\n@0000;6;16;1;Halle3\r\n\r\n/* Kanal 1 › Messung K1 › Dämpfung K1 */\r\n@0029;2;00;1;1000\r\n";
            string dir = Path.Combine(server.ShareDir, "AB12xx", "AB12.3xx");
            Directory.CreateDirectory(dir);
            string plain = Path.GetTempFileName();
            try
            {
                File.WriteAllText(plain, cfg);
                new Encrypt().EncryptFile(plain, Path.Combine(dir, sn + ".dat"));
            }
            finally
            {
                File.Delete(plain);
            }

            DataBufferClass data = new DataBufferClass();
            Assert.True(new NextCloudClient().Download("/AB12xx/AB12.3xx/" + sn + ".dat", ref data));
            List<List<string>> records = new DE90_Model().ReadFromByteArray(data);

            Assert.Equal(3, records.Count);
            Assert.Equal("Seriennummer: 12.34.56", records[0][1]);
            Assert.Equal("@0000;6;16;1;Halle3", records[1][1]);
            Assert.Equal("@0029;2;00;1;1000", records[2][1]);
        }
    }
}
