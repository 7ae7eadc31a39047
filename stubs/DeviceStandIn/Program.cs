// Stand-in for the device on the USB serial link (a DE90/FT90/DE91/DD90 or EA15/EA16 controller, virtual COM port
// 0483:5740). It answers the SIO protocol of Communication (Touch_SioIO_Class) on one end of a pseudo-terminal
// pair made with socat (`socat pty,raw,echo=0,link=A pty,raw,echo=0,link=B`), from a parameter table it keeps:
// a write changes what a later read returns. It is not the device's firmware.
//
//   mono DeviceStandIn.exe <pty path> <device type: EA15|EA16|DE90|FT90|DE91|DD90> [table file] [--fw 1.28] [--bad-checksum]
//
// Frame (both ways): STX, lenLo, lenHi, cmd (reply: status), data[n], csl, csh, ETX; len = n + 5, CRC-16/MODBUS
// over lenLo .. last data byte. Commands: 0x30 device info, 0x40 read parameters (start u16, end u16),
// 0x60 write parameters (records idx u16, type u16, count u16, bytes), 0x32 measurements, 0xA0 reset (data 12 34).
// Status: 0 OK, 0x80 unknown command, 0x81 data format, 0x82 parameter value not allowed (0x81/0x82 carry the index).
// Table file: one parameter a line, "index;type;writeEnable;accessLevel;count;value[;min;max]", '#' starts a comment;
// type 0 double, 1 single, 2 uint32, 3 uint16, 5 uint8, 6 string, 7 double array, 8 int32; a value "0x..." gives the
// raw bytes (little endian). --bad-checksum spoils the checksum of every reply. Prints "READY" when it listens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace valviRel.Stubs.DeviceStandIn
{
    public class Parameter
    {
        public ushort Index;
        public ushort Type;
        public byte WriteEnable;
        public byte AccessLevel;
        public byte[] Value;
        public double? Min, Max;
    }

    public class Device
    {
        const byte STX = 0x02, ETX = 0x03;
        const byte OK = 0, INVALID_CMD = 0x80, DATA_FORMAT = 0x81, PARAMETER_VALUE = 0x82;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public string Type;
        public string Firmware = "1.28";
        public bool BadChecksum;
        public SortedDictionary<ushort, Parameter> Table = new SortedDictionary<ushort, Parameter>();
        int MeasureCount;

        public bool IndustryClass { get { return Type != "EA15" && Type != "EA16"; } }
        public int ChannelCount { get { return Type == "EA15" ? 1 : Type == "EA16" ? 2 : 3; } }

        public static ushort Crc(byte[] b, int start, int end)
        {
            ushort crc = 0xFFFF;
            for (int i = start; i < end; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        public static byte[] Frame(byte cmd, List<byte> data)
        {
            int len = data.Count + 5;
            byte[] f = new byte[len + 2];
            f[0] = STX; f[1] = (byte)(len & 0xff); f[2] = (byte)(len >> 8); f[3] = cmd;
            data.CopyTo(f, 4);
            ushort crc = Crc(f, 1, len - 1);
            f[len - 1] = (byte)(crc & 0xff); f[len] = (byte)(crc >> 8); f[len + 1] = ETX;
            return f;
        }

        // ---- table ----
        public static int TypeSize(ushort type)
        {
            switch (type) { case 0: return 8; case 1: case 2: case 8: return 4; case 3: return 2; case 5: return 1; default: return 0; }
        }

        public static byte[] Encode(ushort type, int count, string text)
        {
            byte[] b;
            if (text.StartsWith("0x"))
            {
                b = new byte[(text.Length - 2) / 2];
                for (int i = 0; i < b.Length; i++) b[i] = byte.Parse(text.Substring(2 + 2 * i, 2), NumberStyles.HexNumber);
            }
            else switch (type)
            {
                case 0: b = BitConverter.GetBytes(double.Parse(text, Inv)); break;
                case 1: b = BitConverter.GetBytes(float.Parse(text, Inv)); break;
                case 2: b = BitConverter.GetBytes(uint.Parse(text, Inv)); break;
                case 3: b = BitConverter.GetBytes(ushort.Parse(text, Inv)); break;
                case 5: b = new byte[] { byte.Parse(text, Inv) }; break;
                case 8: b = BitConverter.GetBytes(int.Parse(text, Inv)); break;
                default: b = Encoding.GetEncoding(1252).GetBytes(text); break;
            }
            Array.Resize(ref b, count);
            return b;
        }

        public static double Decode(ushort type, byte[] b)
        {
            switch (type)
            {
                case 0: return BitConverter.ToDouble(b, 0);
                case 1: return BitConverter.ToSingle(b, 0);
                case 2: return BitConverter.ToUInt32(b, 0);
                case 3: return BitConverter.ToUInt16(b, 0);
                case 5: return b[0];
                case 8: return BitConverter.ToInt32(b, 0);
                default: return 0;
            }
        }

        public void AddParameter(string line)
        {
            string[] f = line.Split(';');
            Parameter p = new Parameter();
            p.Index = ushort.Parse(f[0].Trim(), Inv);
            p.Type = ushort.Parse(f[1].Trim(), Inv);
            p.WriteEnable = byte.Parse(f[2].Trim(), Inv);
            p.AccessLevel = byte.Parse(f[3].Trim(), Inv);
            int count = f[4].Trim() == "" ? TypeSize(p.Type) : int.Parse(f[4].Trim(), Inv);
            p.Value = Encode(p.Type, count, f[5].Trim());
            if (f.Length > 7 && f[6].Trim() != "") p.Min = double.Parse(f[6].Trim(), Inv);
            if (f.Length > 7 && f[7].Trim() != "") p.Max = double.Parse(f[7].Trim(), Inv);
            Table[p.Index] = p;
        }

        public void LoadTable(TextReader r)
        {
            string line;
            while ((line = r.ReadLine()) != null)
            {
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Substring(0, hash);
                if (line.Trim() != "") AddParameter(line);
            }
        }

        public void DefaultTable()
        {
            string number = IndustryClass ? "1" : "0";
            LoadTable(new StringReader(
                "0;6;0;0;16;" + Type + "\n" +
                "1;3;1;0;;250;0;1000\n" +
                "2;2;1;1;;100000;0;4000000\n" +
                "3;" + number + ";1;1;;2.5;-100;100\n" +
                "4;5;1;2;;1;0;3\n" +
                "5;8;0;99;;-20\n"));
        }

        // ---- commands ----
        public byte[] Answer(byte[] rx)
        {
            int n = rx[1] + 256 * rx[2] - 5;
            List<byte> d = new List<byte>();
            byte status = OK;
            switch (rx[3])
            {
                case 0x30: DeviceInfo(d); break;
                case 0x40: status = ReadParameters(rx, n, d); break;
                case 0x60: status = WriteParameters(rx, n, d); break;
                case 0x32: Measurements(d); break;
                case 0xA0: status = (n == 2 && rx[4] == 0x12 && rx[5] == 0x34) ? OK : DATA_FORMAT; break;
                default: status = INVALID_CMD; break;
            }
            byte[] f = Frame(status, d);
            if (BadChecksum) f[f.Length - 3] ^= 0x5A;
            return f;
        }

        void AddString(List<byte> d, string s)
        {
            d.AddRange(Encoding.ASCII.GetBytes(s));
            d.Add(0);
        }

        void DeviceInfo(List<byte> d)
        {
            AddString(d, Type);
            AddString(d, Firmware);
            AddString(d, "Dec 18 2026");
            AddString(d, "10:00:00");
            AddString(d, "1A2B3C4D");
            if (IndustryClass) AddString(d, "HW 1.0");
            AddString(d, "SN" + Type + "0001");
        }

        byte ReadParameters(byte[] rx, int n, List<byte> d)
        {
            if (n != 4) return DATA_FORMAT;
            int start = rx[4] + 256 * rx[5], end = rx[6] + 256 * rx[7];
            foreach (Parameter p in Table.Values)
            {
                if (p.Index < start || p.Index > end) continue;
                d.AddRange(BitConverter.GetBytes(p.Index));
                d.AddRange(BitConverter.GetBytes(p.Type));
                d.Add(p.WriteEnable);
                d.AddRange(BitConverter.GetBytes((ushort)p.Value.Length));
                d.AddRange(p.Value);
                d.Add(p.AccessLevel);
            }
            return OK;
        }

        byte WriteParameters(byte[] rx, int n, List<byte> d)
        {
            // check every record first; the table changes only when all are good
            List<KeyValuePair<Parameter, byte[]>> writes = new List<KeyValuePair<Parameter, byte[]>>();
            int i = 4, end = 4 + n;
            while (i < end)
            {
                ushort index = (ushort)(rx[i] + 256 * (i + 1 < end ? rx[i + 1] : 0));
                byte status = OK;
                Parameter p;
                if (i + 6 > end) status = DATA_FORMAT;
                else if (!Table.TryGetValue(index, out p) || p.WriteEnable == 0) status = PARAMETER_VALUE;
                else
                {
                    int type = rx[i + 2] + 256 * rx[i + 3], count = rx[i + 4] + 256 * rx[i + 5];
                    bool text = p.Type == 6;
                    if (type != p.Type || i + 6 + count > end || (!text && count != p.Value.Length)) status = DATA_FORMAT;
                    else
                    {
                        byte[] v = new byte[p.Value.Length];
                        Array.Copy(rx, i + 6, v, 0, Math.Min(count, v.Length));
                        double x = Decode(p.Type, v);
                        if (!text && ((p.Min.HasValue && x < p.Min.Value) || (p.Max.HasValue && x > p.Max.Value) || double.IsNaN(x)))
                            status = PARAMETER_VALUE;
                        writes.Add(new KeyValuePair<Parameter, byte[]>(p, v));
                        i += 6 + count;
                    }
                }
                if (status != OK)
                {
                    d.AddRange(BitConverter.GetBytes(index));
                    return status;
                }
            }
            foreach (var w in writes) w.Key.Value = w.Value;
            return OK;
        }

        void Measurements(List<byte> d)
        {
            int k = MeasureCount++;
            AddString(d, ChannelCount.ToString(Inv));
            double first = 0;
            for (int c = 0; c < ChannelCount; c++)
            {
                double current = 4.0 + ((k + 4 * c) % 17); // 4..20 mA
                double value = (current - 4.0) * 62.5;     // 0..1000 mbar
                if (c == 0) first = value;
                AddString(d, current.ToString("0.000", Inv) + " mA");
                AddString(d, value.ToString("0.0", Inv) + " mbar");
                AddString(d, (current / 2.0).ToString("0.00", Inv) + " V");
            }
            d.Add((byte)(first >= 500 ? '1' : '0'));
            d.Add((byte)(first < 100 ? '1' : '0'));
            d.Add((byte)'0');
            d.Add((byte)'0');
        }
    }

    public static class Program
    {
        static int ReadByte(Stream s)
        {
            byte[] b = new byte[1];
            while (true)
            {
                int n = s.Read(b, 0, 1);
                if (n == 1) return b[0];
                System.Threading.Thread.Sleep(5); // the other side is closed for now
            }
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: DeviceStandIn <pty path> <device type> [table file] [--fw X.YY] [--bad-checksum]");
                return 2;
            }
            Device dev = new Device() { Type = args[1] };
            string table = null;
            for (int a = 2; a < args.Length; a++)
            {
                if (args[a] == "--bad-checksum") dev.BadChecksum = true;
                else if (args[a] == "--fw" && a + 1 < args.Length) dev.Firmware = args[++a];
                else table = args[a];
            }
            if (table != null)
                using (StreamReader r = new StreamReader(table)) dev.LoadTable(r);
            else
                dev.DefaultTable();

            // two streams: a read-write FileStream under Mono writes its unread buffer back out
            using (FileStream port = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                Console.WriteLine("READY");
                Console.Out.Flush();
                byte[] rx = new byte[10000];
                while (true)
                {
                    if (ReadByte(port) != 0x02) continue; // wait for STX
                    rx[0] = 0x02;
                    rx[1] = (byte)ReadByte(port);
                    rx[2] = (byte)ReadByte(port);
                    int len = rx[1] + 256 * rx[2];
                    if (len < 5 || len + 2 > rx.Length) continue;
                    for (int i = 3; i < len + 2; i++) rx[i] = (byte)ReadByte(port);
                    ushort crc = Device.Crc(rx, 1, len - 1);
                    if (rx[len + 1] != 0x03 || rx[len - 1] != (byte)(crc & 0xff) || rx[len] != (byte)(crc >> 8))
                    {
                        continue; // a broken frame gets no answer
                    }
                    byte[] tx = dev.Answer(rx);
                    output.Write(tx, 0, tx.Length);
                    output.Flush();
                }
            }
        }
    }
}
