/*
 * Exchanges framed request and reply telegrams with a device over a serial port, or returns
 * built-in demo data when constructed in simulation mode. The public read and send methods open
 * the port if needed, pass a command code and data bytes to SioTransfer, and close the port unless
 * asked to keep it open. SioTransfer builds the frame with BuildSioString, sends it through
 * Transmit, receives the reply with Receive and checks it with CheckRxTelegram. After a failure it
 * reopens the port and, once the loop ends, shows an error dialog. A frame is STX, a two-byte
 * length (low byte first), the command, the data, a two-byte checksum and ETX.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

using valviRel.DeviceInfo;
using System.Windows;
using valviRel.Localisation;
using valviRel.Utilities;
using valviRel.Communication.SIO;
using valviRel.Utilities.ProgressBarUserControl;
using valviRel.Utilities.ProgressBarUserControl.ViewModel;

namespace valviRel.Communication.USB
{
    public class Touch_SioIO_Class : SioBase
    {
        /// <summary>
        /// Command codes, written into byte 3 of a request frame.
        /// </summary>
        public enum SIO_CMD_LIST : int
        {
            CMD_SIO_READ_DEVICE_INFO = 0x30, /* '0' */
            CMD_SIO_READ_MEASURING_VALUES = 0x32, /* '2' */
            CMD_SIO_READ_PARAMETER_VALUE = 0x40, /* '@' */
            CMD_SIO_SEND_PARAMETER_VALUE = 0x60, /* '`' */
            SIO_CMD_READ_FACTORY_ADJUSTMENT = 0x70, /* 'p' */
            SIO_CMD_SEND_FACTORY_ADJUSTMENT = 0x71, /* 'q' */
            SIO_CMD_SEND_MANUAL_INPUTS = 0x90,
            SIO_CMD_SEND_MANUAL_OUTPUTS = 0x91,
            SIO_CMD_SEND_MANUAL_DISPLAY = 0x92,
            SIO_CMD_SEND_SWITCHING_OUTPUTS = 0x93,
            SIO_CMD_DEVICE_RESET = 0xa0,
        }

        /// <summary>
        /// Size of the transmit and receive buffers per transfer; a request's data plus seven frame
        /// bytes must fit into it.
        /// </summary>
        public const int SIO_BUFFER_LENGTH = 10000;
        public const int MAX_GET_PARAMETER_DATA_COUNT = 1000;
        string ComPort;

        public ProgressBarUserControlViewModel SioProgressbar = null;

        public Touch_SioIO_Class(string comPort, bool simulation = false)
        {
            ComPort = comPort;

            // Simulation Test
            Simulation = simulation;
            // Resolved once here, so every method using SioProgressbar works with this one
            // instance.
            SioProgressbar = CommonServiceLocator.ServiceLocator.Current.GetInstance<ProgressBarUserControlViewModel>();
        }

        #region private Functions
        /// <summary>
        /// Returns its input unchanged; BuildDeviceInfo uses the result as the device type.
        /// </summary>
        private string SioStrToDeviceName(string src)
        {
            string dest = src;
            return dest;
        }
        /// <summary>
        /// The first string becomes DeviceType, and the switch then reads ViewClass after that
        /// assignment. Home devices need at least 6 strings and take revision, build date, build
        /// time and CRC32 from indices 1 to 4 and the serial number from 5. Industry devices need
        /// at least 7 and take the serial number from index 6. Shorter lists leave those fields
        /// unset, an unlisted view class throws, and a null or empty list yields only the cleared
        /// hardware revisions.
        /// </summary>
        private DeviceInfoClass BuildDeviceInfo(List<string> str_array)
        {
            DeviceInfoClass DevInfo = new DeviceInfoClass();

            if ((str_array != null) && (str_array.Count > 0))
            {
                string device_type = SioStrToDeviceName(str_array[0]);
                DevInfo.DeviceType = device_type;

                switch (DevInfo.ViewClass)
                {
                    case (SupportedDevices.ViewClassList.VIEW_CLASS_NONE):
                        break;
                    case (SupportedDevices.ViewClassList.VIEW_CLASS_HOME):
                        if (str_array.Count > 5)
                        {
                            DevInfo.DeviceType = device_type;
                            DevInfo.FwRev = str_array[1];
                            DevInfo.FwBuildDate = str_array[2];
                            DevInfo.FwBuildTime = str_array[3];
                            DevInfo.FwCRC32 = str_array[4];
                            DevInfo.SerialNumber = str_array[5];
                        }
                        else
                        {
                        }
                        break;
                    case (SupportedDevices.ViewClassList.VIEW_CLASS_INDUSTRY):
                        if (str_array.Count > 6)
                        {
                            DevInfo.DeviceType = device_type;
                            DevInfo.FwRev = str_array[1];
                            DevInfo.FwBuildDate = str_array[2];
                            DevInfo.FwBuildTime = str_array[3];
                            DevInfo.FwCRC32 = str_array[4];
                            DevInfo.SerialNumber = str_array[6];
                        }
                        else
                        {
                        }
                        break;
                    default:
                        throw new System.Exception("ViewClass invalid");
                }
            }

            DevInfo.HwRevCPU = "";
            DevInfo.HwRevIO = "";
            DevInfo.HwRevLCD = "";
            DevInfo.HwRevRelais = "";
            DevInfo.HwRevRelais = "";
            return DevInfo;
        }
        /// <summary>
        /// The offset 4 is where BuildSioString places data bytes in a frame; the count passed is
        /// the frame length minus 4.
        /// </summary>
        private DeviceInfoClass SetDeviceInfo(byte[] rx_bytes)
        {
            DeviceInfoClass DevInfo = new DeviceInfoClass();
            List<string> rx_info = Converter.ByteArrayToStringList(rx_bytes, GetSioLen(rx_bytes) - 4, 4);
            DevInfo = BuildDeviceInfo(rx_info);
            return DevInfo;
        }
        #endregion

        //***************************************************************        
        public bool ReadDeviceInfo(out DeviceInfoClass di, ProgressBarUserControlViewModel pb)
        {
            // With a data count of 0, no data bytes are copied, so the request is the bare 7-byte
            // frame.
            byte[] tx_bytes = new byte[2] { 0, 0 };
            byte[] rx_bytes = new byte[MAX_GET_PARAMETER_DATA_COUNT];
            bool retval = false;


            if (Open(ComPort, pb))
            {
                int rx_count;
                retval = SioTransfer(SIO_CMD_LIST.CMD_SIO_READ_DEVICE_INFO, 0, tx_bytes, out rx_count, out rx_bytes, pb) == SIO_STATUS_LIST.OK;
            }

            // Close runs whether or not Open succeeded. di is always assigned, and on failure the
            // caller gets a new, unfilled DeviceInfoClass.
            Close(pb);

            di = new DeviceInfoClass();
            if (retval)
            {
                di = SetDeviceInfo(rx_bytes);
            }
            return retval;
        }
        /// <summary>
        /// Returns the received byte count, or 0 when the transfer fails or the port cannot be
        /// opened. The caller's array length sets the first progress maximum, and the array is
        /// replaced by the receive buffer when a transfer runs.
        /// </summary>
        public int ReadAllParametersValues(ref byte[] rx_bytes, bool leavePortOpen = false)
        {
            byte[] tx_bytes = new byte[10];
            int rx_count = 0;

            // Request data is two zero bytes followed by two 0xFF bytes; only these four are sent.
            tx_bytes[0] = 0;
            tx_bytes[1] = 0x00;
            tx_bytes[2] = 0xff;
            tx_bytes[3] = 0xff;

            var pb = SioProgressbar;

            if (!Simulation)
            {
                if (Open(ComPort, pb))
                {
                    if (pb != null)
                    {
                        SioProgressbar.ProgressBarShow(true, Localisation.Localisation.GetString("TEXT_DATENTRANSFER_USB"));
                        SioProgressbar.Maximum = rx_bytes.Length;
                        SioProgressbar.Value = 0;
                    }

                    if (SioTransfer(SIO_CMD_LIST.CMD_SIO_READ_PARAMETER_VALUE, 4, tx_bytes, out rx_count, out rx_bytes, pb) != SIO_STATUS_LIST.OK)
                    {
                        rx_count = 0;
                    }
                }
                // MyPort is closed directly here; when the port is left open, the progress bar is
                // also left showing.
                if (!leavePortOpen)
                {
                    MyPort.Close();
                }
            }
            else
            {
                // Demo
                rx_bytes = valviRel.Communication.SIO.DemoDaten.SioDemoAllParameters;
                rx_count = 6000;
            }

            if (pb != null && leavePortOpen == false) SioProgressbar.ProgressBarShow(false);

            return rx_count;
        }
        /// <summary>
        /// The index is written into both 16-bit fields of the request, where
        /// ReadAllParametersValues sends 0x0000 and 0xFFFF. The port is opened only if it is not
        /// already open, and no progress bar is passed.
        /// </summary>
        public bool ReadOneParameterValue(ushort index, bool KeepOpen, ref byte[] rx_bytes)
        {
            bool retVal = false;
            byte[] tx_bytes = new byte[10];
            int rx_count = 0;
            Converter.UInt16ToByte((ushort)index, out tx_bytes[0], out tx_bytes[1]);
            Converter.UInt16ToByte((ushort)index, out tx_bytes[2], out tx_bytes[3]);

            if (!Simulation)
            {
                if (!IsOpen)
                {
                    Open(ComPort);
                }
                if (IsOpen)
                {
                    retVal = SioTransfer(SIO_CMD_LIST.CMD_SIO_READ_PARAMETER_VALUE, 4, tx_bytes, out rx_count, out rx_bytes, null) == SIO_STATUS_LIST.OK;
                }
                if (!KeepOpen)
                {
                    MyPort.Close();
                }
            }
            else
            {
                // Demo
                rx_bytes = valviRel.Communication.SIO.DemoDaten.SioDemoOneParameter;
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Returns whether the device answered OK. On success the bar is stepped in units of 100
        /// with 5 ms pauses. Because SioTransfer sets Maximum to 1000 when a bar exists, this gives
        /// 10 steps and about 50 ms.
        /// </summary>
        public bool SendParameterValue(bool KeepOpen, int byte_count, ref byte[] data_bytes, ref byte[] rx_bytes, string pb_text = "")
        {
            bool retVal = false;
            int rx_count;
            var pb = SioProgressbar;

            if (!Simulation)
            {
                if (!IsOpen)
                {
                    Open(ComPort, pb);
                }

                if (pb != null)
                {
                    if(string.IsNullOrEmpty(pb_text)) pb_text = Localisation.Localisation.GetString("TEXT_DATENTRANSFER_USB");
                    SioProgressbar.ProgressBarShow(true, pb_text);
                    SioProgressbar.Maximum = byte_count;
                    SioProgressbar.Value = 0;
                }

                if (IsOpen)
                {
                    retVal = SioTransfer(SIO_CMD_LIST.CMD_SIO_SEND_PARAMETER_VALUE, byte_count, data_bytes, out rx_count, out rx_bytes, pb) == SIO_STATUS_LIST.OK;
                }

                if (retVal)
                {
                    for (int i = 0; i < SioProgressbar.Maximum / 100; i++)
                    {
                        if (pb != null) SioProgressbar.Value = i * 100;

                        Thread.Sleep(5);
                    }
                }
                if (!KeepOpen)
                {
                    Close(pb);
                }
            }
            else
            {
                rx_bytes = valviRel.Communication.SIO.DemoDaten.SioDemoOneParameter;
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Requests measurement values with no data bytes and returns the reply frame in rx_bytes.
        /// In simulation it returns the same demo array as ReadOneParameterValue.
        /// </summary>
        public bool ReadMeasuringValues(bool KeepOpen, ref byte[] rx_bytes)
        {
            bool retVal = false;
            
            int rx_count;
            byte[] tx_bytes = new byte[20];

            if (!Simulation)
            {
                if (!IsOpen)
                {
                    Open(ComPort);
                }
                if (IsOpen)
                {
                    retVal = SioTransfer(SIO_CMD_LIST.CMD_SIO_READ_MEASURING_VALUES, 0, tx_bytes, out rx_count, out rx_bytes, null) == SIO_STATUS_LIST.OK;
                }
                if (!KeepOpen)
                {
                    MyPort.Close();
                }
            }
            else
            {
                rx_bytes = valviRel.Communication.SIO.DemoDaten.SioDemoOneParameter;
                retVal = true;
            }
            return retVal;
        }
        public bool ReadFactoryAdjustment(ushort index, bool KeepOpen, int byte_count, ref byte[] data_bytes)
        {
            return false;
        }
        public bool SendFactoryAdjustment(ushort index, bool KeepOpen, int byte_count, ref byte[] data_bytes)
        {
            return false;
        }
        public bool SendAccessLevel(ushort index, bool KeepOpen, int byte_count, ref byte[] data_bytes)
        {
            return false;
        }
        public bool SendManualInputs(ushort index, bool KeepOpen, int byte_count, ref byte[] data_bytes)
        {
            return false;
        }
        public bool SendManualOutputs(ushort index, bool KeepOpen, int byte_count, ref byte[] data_bytes)
        {
            return false;
        }
        public bool SendManualDisplay(ushort index, bool KeepOpen, int byte_count, ref byte[] data_bytes)
        {
            return false;
        }
        public bool SendManualSwitchingOutputs(ushort index, bool KeepOpen, int byte_count, ref byte[] data_bytes)
        {
            return false;
        }
        /// <summary>
        /// Opens the port, sends the reset command with two fixed data bytes, and closes the port
        /// whether or not the transfer succeeded.
        /// </summary>
        public bool SendResetDevice(ushort index, bool KeepOpen, int byte_count, ref byte[] data_bytes)
        {
            byte[] tx_bytes = new byte[2];
            byte[] rx_bytes = new byte[MAX_GET_PARAMETER_DATA_COUNT];
            bool retval = false;

            tx_bytes[0] = 0x12;
            tx_bytes[1] = 0x34;

            if (Open(ComPort, SioProgressbar))
            {
                int rx_count;
                retval = SioTransfer(SIO_CMD_LIST.SIO_CMD_DEVICE_RESET, 2, tx_bytes, out rx_count, out rx_bytes, SioProgressbar) == SIO_STATUS_LIST.OK;
            }
            MyPort.Close();
            
            return retval;
        }
         
        /// <summary>
        /// The length field counts everything except STX and ETX, so length + 2 bytes are written.
        /// For 4 data bytes that is 9 + 2 = 11 bytes. Any write exception becomes
        /// FAIL_TRANSMIT_ERROR.
        /// </summary>
        public override SIO_STATUS_LIST Transmit(byte[] tx)
        {
            try
            {
                // calc tx len
                int sio_len = GetSioLen(tx);
                MyPort.Write(tx, 0, sio_len + 2);// Write the data to the port       
                return SIO_STATUS_LIST.OK;
            }
            catch
            {
                return SIO_STATUS_LIST.FAIL_TRANSMIT_ERROR;
            }
        }
        //***************************************************************
        private void CalcLenBytes(int data_count, out byte len1, out byte len2)
        {
            // Adds 5 for two length bytes, the command and two checksum bytes, then splits the sum
            // low byte first. For 300 data bytes the sum is 305, so len1 = 0x31 and len2 = 0x01;
            // GetSioLen reverses this.
            data_count = data_count + 5;
            len1 = (byte)(data_count & 0xff);
            len2 = (byte)((data_count / 256)  & 0xff);
        }
        private int GetSioLen(byte[] sio_bytes)
        {
            int len = sio_bytes[2] * 256 + sio_bytes[1];
            return len;
        }
        //***************************************************************
        private UInt16 CalcChecksumme(byte[] sio_bytes, out byte csl, out byte csh)
        {
            // Reads the length field, so the length bytes must already be in the frame before this
            // is called.
            int len = GetSioLen(sio_bytes);
            ushort sio_CRC = CRC16.CalculateChecksum(sio_bytes, len - 1, 1, out csl, out csh);
            return sio_CRC;
        }
        //***************************************************************
        private bool BuildSioString(SIO_CMD_LIST cmd, int tx_count, byte[] data_bytes, out byte[] sio_bytes)
        {
            // Always allocates a fresh buffer and returns true. For tx_count = 2 the layout is [0]
            // STX, [1] 7, [2] 0, [3] command, [4..5] data, [6..7] checksum and [8] ETX. The
            // checksum is computed only after the header and data are in place.
            sio_bytes = new byte[SIO_BUFFER_LENGTH];

            byte len1, len2;
            CalcLenBytes(tx_count, out len1, out len2);
            sio_bytes[0] = (byte)SIO_START_BYTE.ASCII_STX;
            sio_bytes[1] = len1;
            sio_bytes[2] = len2;
            sio_bytes[3] = (byte)(cmd);

            for (int i = 0; i < tx_count; i++)
            {
                sio_bytes[i + 4] = data_bytes[i];
            }

            byte a1, a2;
            CalcChecksumme(sio_bytes, out a1, out a2);

            sio_bytes[tx_count + 4 + 0] = a1;
            sio_bytes[tx_count + 4 + 1] = a2;
            sio_bytes[tx_count + 4 + 2] = (byte)SIO_START_BYTE.ASCII_ETX;
            return true;
        }
        //***************************************************************
        private SIO_STATUS_LIST CheckRxTelegram(byte[] rx_bytes)
        {
            SIO_STATUS_LIST retVal = SIO_STATUS_LIST.OK;

            // All three checks run, and any one failing yields FAIL_RX_BYTES. ETX is expected at
            // index length + 1, the last byte of the frame.
            if (rx_bytes[0] != (byte)SIO_START_BYTE.ASCII_STX)
            {
                retVal = SIO_STATUS_LIST.FAIL_RX_BYTES;
            }

            int sio_len = GetSioLen(rx_bytes);

            if (rx_bytes[sio_len + 2 - 1] != (byte)SIO_START_BYTE.ASCII_ETX)
            {
                retVal = SIO_STATUS_LIST.FAIL_RX_BYTES;
            }
            if (!CRC16.TestChecksum(rx_bytes))
            {
                retVal = SIO_STATUS_LIST.FAIL_RX_BYTES;
            }

            // Only a well-formed reply has byte 3 cast to the status, so the transfer is OK only
            // when the device places the OK code there.
            if (retVal == SIO_STATUS_LIST.OK)
            {
                retVal = (SIO_STATUS_LIST)rx_bytes[3];
            }
            return retVal;
        }
        //***************************************************************
        public SIO_STATUS_LIST SioTransfer(SIO_CMD_LIST cmd, int dat_count, byte[] data_bytes, out int rx_count, out byte[] out_rx_bytes, ProgressBarUserControlViewModel pb)
        {
            // If Receive is never reached, the zeroed rx_bytes allocated here is what the error
            // dialog shows.
            byte[] tx_bytes = new byte[SIO_BUFFER_LENGTH];
            byte[] rx_bytes = new byte[SIO_BUFFER_LENGTH];
            // The do-while runs at most five passes and ends early once the status is OK. Each
            // step below runs only while the status is still OK.
            int retryCount = 5;
            SIO_STATUS_LIST retValue = SIO_STATUS_LIST.OK;

            rx_count = 0;
            do
            {
                EraseRxBuffer();
                if (!BuildSioString(cmd, dat_count, data_bytes, out tx_bytes))
                {
                    retValue = SIO_STATUS_LIST.FAIL_TRANSMIT_ERROR;
                }

                // The bar is reset to 0 of 1000 on each pass and advanced one unit after each of
                // transmit, receive and check; Receive also gets the bar.
                if (pb != null ) pb.Maximum = 1000;
                if (pb != null) pb.Value = 0;

                if (retValue == SIO_STATUS_LIST.OK)
                {
                    retValue = Transmit(tx_bytes);
                }
                // Waits one millisecond per ten data bytes before receiving: 6000 bytes wait 600
                // ms, while 4 bytes wait 0 ms.
                System.Threading.Thread.Sleep(dat_count / 10);

                if (pb != null) pb.Value += 1;
                
                if (retValue == SIO_STATUS_LIST.OK)
                {
                    retValue = Receive(SIO_BUFFER_LENGTH, out rx_count, out rx_bytes, pb);
                }

                if (pb != null) pb.Value += 1;

                if (retValue == SIO_STATUS_LIST.OK)
                {
                    retValue = CheckRxTelegram(rx_bytes);
                }

                if (pb != null) pb.Value += 1;

                // Assigned on every pass, so the out parameter is set on all paths; after the loop
                // it holds the last pass's buffer.
                out_rx_bytes = rx_bytes;

                // After a failed pass the port is closed and reopened after 200 ms.
                if (retValue != SIO_STATUS_LIST.OK)
                {
                    // reset port und warten 200mS
                    MyPort.Close();
                    Thread.Sleep(200);
                    try
                    {
                        MyPort.Open();
                    }
                    catch
                    {
                        // the port is gone (device unplugged): the next transmit fails and the status stays a failure
                    }
                }
                retryCount = retryCount - 1;
            }
            while ((retryCount > 0) && (retValue != SIO_STATUS_LIST.OK));

            if (retValue != SIO_STATUS_LIST.OK)
            {
                ShowSioError(cmd, retValue, ref tx_bytes, ref rx_bytes);
            }
            return retValue;
        }
        //***************************************************************
        private void ShowSioError(SIO_CMD_LIST cmd, SIO_STATUS_LIST error, ref byte[] tx, ref byte[] rx)
        {
            // No dialog is shown when byte 3 of the reply is NAK, EOT, AN_ERROR or AN_NOT_ALLOWED.
            // Other failures, or an rx that is null or at most 5 bytes long, get the generic
            // dialog.
            bool app_error = false;

            if (rx != null)
            {
                if (rx.Length > 5)
                {
                    byte error_byte = rx[3];
                    if ((error_byte == (byte)SIO_START_BYTE.ASCII_NAK) ||
                        (error_byte == (byte)SIO_START_BYTE.ASCII_EOT) ||
                        (error_byte == (byte)SIO_START_BYTE.AN_ERROR) ||
                        (error_byte == (byte)SIO_START_BYTE.AN_NOT_ALLOWED))
                    {
                        app_error = true;
                    }
                }
            }

            if (!app_error)
            {
                ShowGenericSioError(cmd, error, ref tx, ref rx);
            }
        }
        private void ShowGenericSioError(SIO_CMD_LIST cmd, SIO_STATUS_LIST error, ref byte[] tx, ref byte[] rx)
        {
            // Builds the text from the command and status names plus hex dumps of both frames,
            // each byte written as "0x" and two hex digits, for example 2 becomes "0x02 ".
            string error_str = "";
            string nl = "\n\r";

            error_str = "Command: " + cmd.ToString();
            error_str = error_str + nl + nl;

            error_str = error_str + "Error: " + error.ToString();
            error_str = error_str + nl + nl;

            error_str = error_str + "TX-DATA:" + nl;
            // The TX dump spans length + 2 bytes, the whole frame. The RX dump uses the same span
            // but also stops at the end of the array.
            for (int i = 0; i < CRC16.GetSioLen(tx) + 2; i++) error_str = error_str + "0x" + tx[i].ToString("X2") + " ";
            error_str = error_str + nl + nl;

            error_str = error_str + "RX-DATA" + nl;
            for (int i = 0; ((i < CRC16.GetSioLen(rx) + 2) && (i < rx.Length)); i++) error_str = error_str + "0x" + rx[i].ToString("X2") + " ";

            MessageBox.Show(error_str, "USB Communication Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
