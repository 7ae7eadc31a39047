// NextCloudClient against the rclone WebDAV server, called as de90_support_lib calls it (a new client per job:
// Download for ReadFromCloud, Download_ToFile for CopyFileFromCloud).
using System.IO;
using System.Linq;
using Cloud;
using Xunit;

namespace valviRel.Tests.Cloud
{
    /// <summary>
    /// Joins the collection that shares one server for the run. The server's files persist between
    /// tests, so each test uses its own file names, and xUnit runs tests of one collection one
    /// after another.
    /// </summary>
    [Collection("Cloud")]
    public class NextCloudClientTests
    {
        // the full DE90 configuration (the offline reference file, about 43 KB)
        private static readonly byte[] Content = File.ReadAllBytes(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
            valviRel.Application_Settings.Settings.OfflineReferenzfile_DE90));

        private readonly CloudServerFixture server;

        public NextCloudClientTests(CloudServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// A new client per upload, as in production. The buffer wraps the whole reference file and
        /// is passed by ref, as Upload requires.
        /// </summary>
        private static bool UploadContent(string path)
        {
            DataBufferClass buffer = new DataBufferClass(Content, Content.Length);
            return new NextCloudClient().Upload(path, ref buffer);
        }

        private string ServerFile(string name) => Path.Combine(server.ShareDir, name);

        /// <summary>
        /// A unique path that is not created, so a missing file after a failed download shows that
        /// nothing was written.
        /// </summary>
        private static string TempFile() => Path.Combine(Path.GetTempPath(), "valviRelCloud_" + System.Guid.NewGuid().ToString("N"));

        [Fact]
        public void UploadedBuffer_ExistsAndDownloadsAsSameBytes()
        {
            // Client paths are relative to the share URL, and ServerFile maps them into the served
            // folder.
            Assert.True(UploadContent("/123456.dat"));
            Assert.True(new NextCloudClient().Exists("/123456.dat"));

            DataBufferClass data = new DataBufferClass();
            Assert.True(new NextCloudClient().Download("/123456.dat", ref data));
            // Only the first Count bytes of the buffer hold the download.
            Assert.Equal(Content, data.GetDataBuffer.Take(data.Count));

            string dest = TempFile();
            try
            {
                Assert.True(new NextCloudClient().Download_ToFile("/123456.dat", dest));
                Assert.Equal(Content, File.ReadAllBytes(dest));
                // the local file can't be written (its folder is missing)
                Assert.False(new NextCloudClient().Download_ToFile("/123456.dat", Path.Combine(dest + ".fehlt", "123456.dat")));
            }
            finally
            {
                File.Delete(dest);
            }
        }

        [Fact]
        public void MissingFile_ReportsFalseAndWritesNoFile()
        {
            NextCloudClient client = new NextCloudClient();
            string dest = TempFile();

            Assert.False(client.Exists("/AB99xx/AB9999xx/999999.dat"));
            Assert.False(client.Download_ToFile("/AB99xx/AB9999xx/999999.dat", dest));
            // A failed download leaves no empty or partial file behind.
            Assert.False(File.Exists(dest));
            Assert.False(client.Deleate("/999999.dat"));
        }

        [Fact]
        public void CreateDirectory_MakesNestedFoldersAndAcceptsExistingOnes()
        {
            NextCloudClient client = new NextCloudClient();

            Assert.True(client.CreateDirectory("/AB12xx/AB1234xx"));
            Assert.True(Directory.Exists(Path.Combine(ServerFile("AB12xx"), "AB1234xx")));
            // Creating a folder that already exists still succeeds.
            Assert.True(client.CreateDirectory("/AB12xx/AB1234xx"));
        }

        [Fact]
        public void CopyMoveAndDelete_ChangeTheServerFiles()
        {
            Assert.True(UploadContent("/quelle.dat"));
            NextCloudClient client = new NextCloudClient();

            Assert.True(client.Copy("/quelle.dat", "/kopie.dat", true));
            // With overwrite false, copying onto an existing target fails.
            Assert.False(client.Copy("/quelle.dat", "/kopie.dat", false));
            // Move removes the source, leaving the original quelle.dat and the moved copy with
            // identical bytes.
            Assert.True(client.Move("/kopie.dat", "/verschoben.dat", true));
            Assert.True(File.Exists(ServerFile("quelle.dat")));
            Assert.False(File.Exists(ServerFile("kopie.dat")));
            Assert.Equal(Content, File.ReadAllBytes(ServerFile("verschoben.dat")));

            Assert.True(client.Deleate("/verschoben.dat"));
            Assert.False(File.Exists(ServerFile("verschoben.dat")));
        }

        [Fact]
        public void WrongPassword_MakesTheCallsReturnFalse()
        {
            Assert.True(UploadContent("/privat.dat"));
            // The server rereads the password file on each request, while the client keeps the old
            // password from Settings, so every call now fails authentication.
            server.SetServerPassword("anderes");
            try
            {
                NextCloudClient client = new NextCloudClient();
                DataBufferClass data = new DataBufferClass();

                Assert.False(client.Download("/privat.dat", ref data));
                Assert.False(client.Exists("/privat.dat"));
                Assert.False(UploadContent("/privat2.dat"));
                Assert.False(client.CreateDirectory("/neu"));
                Assert.False(client.Deleate("/privat.dat"));
                // The refused delete leaves the file on the server.
                Assert.True(File.Exists(ServerFile("privat.dat")));
            }
            finally
            {
                // Restored so the other tests of the collection can authenticate again.
                server.SetServerPassword(CloudServerFixture.Password);
            }
        }
    }
}
