// valviRelUpdater CheckUpdate: the updater reads the update info file (a local file or over HTTP) and finds a newer version.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using valviRelUpdater.Model;
using Xunit;

namespace valviRel.Tests.Updater
{
    /// <summary>
    /// Runs CheckUpdate.CheckApplication against an update info file given as a path, as a file
    /// URL, or served by a local HttpListener, and checks the fields it parses and its version
    /// comparison.
    /// </summary>
    public class CheckUpdateTests
    {
        // written with CRLF line ends, as an update info file made on Windows is
        private const string InfoFile =
            "APPLICATION valviRelSetup.exe\r\n" +
            "APPLICATIONDESIGNATION valviRel\r\n" +
            "VERSION 2.1.0.5\r\n" +
            "DOWNLOAD http://127.0.0.1/download/valviRelSetup.exe\r\n" +
            "REDIRECT http://127.0.0.1/news.html\r\n";

        /// <summary>
        /// Checks every field parsed from InfoFile; the exact string matches show that the CR of
        /// each CRLF line end is not kept in the values.
        /// </summary>
        private static void AssertInfo(CheckUpdate.UpdateInfoTyp info)
        {
            Assert.Equal("valviRelSetup.exe", info.ApplicationName);
            Assert.Equal("valviRel", info.ApplicationDesignation);
            Assert.Equal(new Version(2, 1, 0, 5), info.UpdateVersion);
            Assert.Equal("http://127.0.0.1/download/valviRelSetup.exe", info.DownloadURL);
            Assert.Equal("http://127.0.0.1/news.html", info.RedirectURL);
        }

        [Fact]
        public void CheckApplication_FindsNewerVersionInLocalFile_ByPathAndByFileUrl()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, InfoFile);
                CheckUpdate.UpdateInfoTyp info;

                Assert.True(CheckUpdate.CheckApplication(file, new Version(2, 1, 0, 4), out info));
                AssertInfo(info);
                // AbsoluteUri turns the path into a file URL; both forms must give the same
                // result.
                Assert.True(CheckUpdate.CheckApplication(new Uri(file).AbsoluteUri, new Version(2, 1, 0, 4), out info));
                AssertInfo(info);

                // A value containing blanks is kept whole: everything after the keyword becomes
                // the designation.
                File.WriteAllText(file, InfoFile.Replace("DESIGNATION valviRel", "DESIGNATION valviRel Configuration Tool"));
                Assert.True(CheckUpdate.CheckApplication(file, new Version(2, 1, 0, 4), out info));
                Assert.Equal("valviRel Configuration Tool", info.ApplicationDesignation);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CheckApplication_FindsNoneWhenVersionNotNewerOrFileMissing()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, InfoFile);

                // A file version equal to the running one is not newer, so nothing is found.
                Assert.False(CheckUpdate.CheckApplication(file, new Version(2, 1, 0, 5)));
                Assert.False(CheckUpdate.CheckApplication(file, new Version(3, 0)));
            }
            finally
            {
                File.Delete(file);
            }
            // The file is deleted by now, so a missing file must give false rather than throw, as
            // must a name that never existed.
            Assert.False(CheckUpdate.CheckApplication(file, new Version(1, 0)));
            Assert.False(CheckUpdate.CheckApplication("no_such_update_info.txt", new Version(1, 0)));
        }

        [Fact]
        public async Task CheckApplication_FindsNewerVersionOverHttp()
        {
            // Binding a listener to port 0 lets the system pick a free port, which is released at
            // once for the HttpListener to claim.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using (var server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                string requested = null;
                // GetContext blocks until a request arrives, so the single response is served on a
                // pool thread while CheckApplication runs on this one.
                var serve = Task.Run(() =>
                {
                    var context = server.GetContext();
                    requested = context.Request.Url.AbsolutePath;
                    byte[] body = Encoding.UTF8.GetBytes(InfoFile);
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });

                CheckUpdate.UpdateInfoTyp info;
                bool found = CheckUpdate.CheckApplication("http://127.0.0.1:" + port + "/update/valviRel.txt", new Version(1, 9), out info);

                // Waiting at most 5 seconds makes a server that never got a request fail the test
                // instead of hanging the run.
                Assert.Same(serve, await Task.WhenAny(serve, Task.Delay(5000)));
                // The request path must equal the path of the URL passed in, showing the URL is
                // fetched as given.
                Assert.Equal("/update/valviRel.txt", requested);
                Assert.True(found);
                AssertInfo(info);
            }
        }
    }
}
