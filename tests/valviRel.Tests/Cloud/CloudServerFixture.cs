// Starts Debian's rclone as the WebDAV server that stands in for the NextCloud server: on a free
// 127.0.0.1 port, serving a temp folder under /remote.php/webdav, and points the cloud settings at it.
// NextCloudClient reads those settings once per process (static readonly): every test class that uses
// the cloud joins the "Cloud" collection and so shares one server for the whole run.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using valviRel.Application_Settings;

namespace valviRel.Tests.Cloud
{
    [Xunit.CollectionDefinition("Cloud")]
    public class CloudCollection : Xunit.ICollectionFixture<CloudServerFixture>
    {
    }

    public sealed class CloudServerFixture : IDisposable
    {
        public const string Share = "valviRel";
        public const string User = "valvi";
        public const string Password = "geheim";

        private readonly string root = Path.Combine(Path.GetTempPath(), "valviRelCloud_" + Guid.NewGuid().ToString("N"));
        private readonly string[] savedSettings = { Settings.CloudServer, Settings.CloudShareUrl, Settings.CloudUser, Settings.CloudPassword };
        private readonly Process rclone;

        public CloudServerFixture()
        {
            Directory.CreateDirectory(ShareDir);
            SetServerPassword(Password);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // The server takes its password from an htpasswd file that it reads again on every request.
            rclone = Process.Start(new ProcessStartInfo("rclone",
                $"serve webdav \"{root}\" --addr 127.0.0.1:{port} --htpasswd \"{root}.htpasswd\" --baseurl /remote.php/webdav -q")
                { UseShellExecute = false });
            for (int i = 0; i < 100 && !Listening(port); i++)
                Thread.Sleep(100);

            Settings.CloudServer = "http://127.0.0.1:" + port;
            Settings.CloudShareUrl = Share;
            Settings.CloudUser = User;
            Settings.CloudPassword = Password;
        }

        /// <summary>The folder the share URL maps to.</summary>
        public string ShareDir => Path.Combine(root, Share);

        /// <summary>Changes the password the server accepts (the client's settings stay as they are).</summary>
        public void SetServerPassword(string password)
        {
            using (SHA1 sha1 = SHA1.Create())
                File.WriteAllText(root + ".htpasswd",
                    User + ":{SHA}" + Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(password))) + "\n");
        }

        private static bool Listening(int port)
        {
            try
            {
                using (var client = new TcpClient())
                    client.Connect(IPAddress.Loopback, port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (!rclone.HasExited)
                rclone.Kill();
            rclone.WaitForExit();
            Directory.Delete(root, true);
            File.Delete(root + ".htpasswd");

            Settings.CloudServer = savedSettings[0];
            Settings.CloudShareUrl = savedSettings[1];
            Settings.CloudUser = savedSettings[2];
            Settings.CloudPassword = savedSettings[3];
        }
    }
}
