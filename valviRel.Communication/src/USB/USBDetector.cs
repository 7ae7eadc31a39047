using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using Microsoft.Win32;

namespace valviRel.Communication.USB
{
    /// <summary>
    /// Findet die COM-Ports der USB-Geraete (virtueller COM-Port) mit einer VID/PID ueber die Geraeteliste
    /// der Windows-Registry (HKLM\SYSTEM\CurrentControlSet\Enum\USB\VID_xxxx&amp;PID_xxxx...\Device Parameters\PortName)
    /// und meldet, wenn ein COM-Port hinzukommt oder wegfaellt. Ohne diese Liste (kein Windows) wird nichts gefunden.
    /// </summary>
    public class USBDetector
    {
        [Serializable]
        public class USB_DeviceProperties
        {
            public string COMPort { get; set; }
        }

        private const string USB_ENUM_KEY = @"SYSTEM\CurrentControlSet\Enum\USB";
        private const int POLL_INTERVAL_MS = 1000;

        public event EventHandler DeviceAttached;
        public event EventHandler DeviceRemoved;

        private Timer PollTimer = null;
        private List<string> KnownPorts = new List<string>();

        /// <summary>
        /// Startet die Ueberwachung der COM-Ports (DeviceAttached / DeviceRemoved).
        /// </summary>
        public void Register()
        {
            if (PollTimer == null)
            {
                KnownPorts = GetPortNames();
                PollTimer = new Timer(CheckPorts, null, POLL_INTERVAL_MS, POLL_INTERVAL_MS);
            }
        }

        private static List<string> GetPortNames()
        {
            try
            {
                return new List<string>(SerialPort.GetPortNames());
            }
            catch
            {
                return new List<string>();
            }
        }

        private void CheckPorts(object state)
        {
            List<string> ports = GetPortNames();
            bool attached = ports.Exists(p => !KnownPorts.Contains(p));
            bool removed = KnownPorts.Exists(p => !ports.Contains(p));
            KnownPorts = ports;

            if (attached) DeviceAttached?.Invoke(this, EventArgs.Empty);
            if (removed) DeviceRemoved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sucht die COM-Ports der Geraete mit vid/pid; onlyConnected: nur Ports, die gerade vorhanden sind
        /// (die Registry behaelt auch Geraete, die einmal angeschlossen waren).
        /// </summary>
        public bool FindUSBDevice(uint vid, uint pid, ref List<USB_DeviceProperties> list, bool onlyConnected)
        {
            if (list == null)
            {
                list = new List<USB_DeviceProperties>();
            }
            string id = string.Format("VID_{0:X4}&PID_{1:X4}", vid, pid);
            List<string> present = GetPortNames();

            try
            {
                using (RegistryKey usb = Registry.LocalMachine.OpenSubKey(USB_ENUM_KEY))
                {
                    if (usb != null)
                    {
                        foreach (string device in usb.GetSubKeyNames())
                        {
                            // VID_0483&PID_5740 oder bei zusammengesetzten Geraeten VID_0483&PID_5740&MI_00
                            if (!device.StartsWith(id, StringComparison.OrdinalIgnoreCase)) continue;

                            using (RegistryKey deviceKey = usb.OpenSubKey(device))
                            {
                                if (deviceKey == null) continue;
                                foreach (string instance in deviceKey.GetSubKeyNames())
                                {
                                    using (RegistryKey parameters = deviceKey.OpenSubKey(instance + @"\Device Parameters"))
                                    {
                                        string port = parameters?.GetValue("PortName") as string;
                                        if (string.IsNullOrEmpty(port)) continue;
                                        if (onlyConnected && !present.Contains(port)) continue;
                                        if (list.Exists(p => p.COMPort == port)) continue;

                                        list.Add(new USB_DeviceProperties() { COMPort = port});
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("USB-Detector:" + e.Message);
            }
            return list.Count > 0;
        }
    }
}
