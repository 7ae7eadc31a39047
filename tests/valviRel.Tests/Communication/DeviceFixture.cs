using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace valviRel.Tests.Communication
{
    /// <summary>
    /// Starts the device stand-in (stubs/DeviceStandIn) on one end of a socat pseudo-terminal pair and gives the
    /// other end's path (PortPath) to open as the device's COM port; Dispose stops both.
    /// Needs socat and mono; the test host needs ptyshim.so preloaded (see valviRel.Tests.csproj) for Mono's
    /// SerialPort to open a pty.
    /// </summary>
    public class DeviceFixture : IDisposable
    {
        public string PortPath { get; private set; }
        public string DevicePath { get; private set; }
        public string DeviceType { get; private set; }
        public string WorkDir { get; private set; }

        private Process Socat;
        private Process Device;

        public DeviceFixture() : this("DE90") { }

        /// <param name="deviceType">EA15, EA16, DE90, FT90, DE91, DD90</param>
        /// <param name="tableFile">parameter table of the stand-in (null: its own small table)</param>
        /// <param name="options">more stand-in arguments: "--fw", "1.30" or "--bad-checksum"</param>
        public DeviceFixture(string deviceType, string tableFile = null, params string[] options)
        {
            DeviceType = deviceType;
            WorkDir = Path.Combine(Path.GetTempPath(), "valviRel-device-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(WorkDir);
            PortPath = Path.Combine(WorkDir, "COM");
            DevicePath = Path.Combine(WorkDir, "DEVICE");

            Socat = Start("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", PortPath, DevicePath), false);
            Wait(() => File.Exists(PortPath) && File.Exists(DevicePath), "socat pty pair");

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn.exe");
            string args = Quote(exe) + " " + Quote(DevicePath) + " " + deviceType;
            if (tableFile != null) args += " " + Quote(tableFile);
            foreach (string o in options) args += " " + Quote(o);
            Device = Start("mono", args, true);
            string line = null;
            Thread reader = new Thread(() => line = Device.StandardOutput.ReadLine());
            reader.Start();
            if (!reader.Join(20000) || line != "READY")
            {
                Dispose();
                throw new InvalidOperationException("device stand-in did not start: " + line);
            }

            // the program registers the progress bar view model at start (Utilities ViewModelLocator)
            var pb = valviRel.Utilities.ViewModel.ViewModelLocator.ProgressBarUserControlViewModel;
        }

        private static string Quote(string s)
        {
            return "\"" + s + "\"";
        }

        private static Process Start(string file, string args, bool redirect)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = redirect,
                CreateNoWindow = true
            };
            psi.EnvironmentVariables.Remove("LD_PRELOAD");
            return Process.Start(psi);
        }

        private void Wait(Func<bool> ready, string what)
        {
            for (int i = 0; i < 100 && !ready(); i++)
            {
                Thread.Sleep(50);
            }
            if (!ready())
            {
                Dispose();
                throw new InvalidOperationException(what + " did not start");
            }
        }

        private static void Stop(Process p)
        {
            if (p == null) return;
            try
            {
                if (!p.HasExited)
                {
                    p.Kill();
                    p.WaitForExit(5000);
                }
            }
            catch (InvalidOperationException) { }
            p.Dispose();
        }

        public void Dispose()
        {
            Stop(Device);
            Device = null;
            Stop(Socat);
            Socat = null;
            try { Directory.Delete(WorkDir, true); } catch (IOException) { }
        }
    }
}
