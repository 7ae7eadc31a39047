/*
 * Wraps one serial port at 9600 baud, 8 data bits, no parity and one stop bit, and reads
 * length-framed replies byte by byte into a buffer sized by the caller. Open closes any earlier
 * port before making a new one, and Receive and RTS work on the port Open created. An optional
 * progress bar view model is shown on open, advanced while receiving and hidden on close. Transmit
 * throws here and is meant to be overridden.
 */
using valviRel.Utilities.ProgressBarUserControl.ViewModel;
using System;
using System.IO.Ports;

namespace valviRel.Communication.SIO
{

    public class SioBase
    {
        protected SerialPort MyPort;
        public bool Simulation;

        public bool IsOpen { get { return (MyPort != null && MyPort.IsOpen); } }
        /// <summary>
        /// Closes the port without touching a progress bar; IsOpen then reports false.
        /// </summary>
        public void Dispose() { Close(null); }
        public bool RTS
        {
            get { return MyPort.RtsEnable; }
            set { MyPort.RtsEnable = value; }
        }

        public int EndeZeichen { get { return SioEndezeichen; } set { SioEndezeichen = value; } }
        protected int SioEndezeichen = (int)STEUERZEICHEN_LISTE.ETX;

        public SioBase() { }
        public bool Open(string port)
        {
            return Open(port, null);
        }
        public bool Open(string port, ProgressBarUserControlViewModel pb)
        {
            try
            {
                if (MyPort != null)
                {
                    Close(pb);
                }
                MyPort = new SerialPort(port, 9600, Parity.None, 8, StopBits.One);
                MyPort.Open();
                // Each ReadByte in Receive waits at most 500 ms before throwing.
                MyPort.ReadTimeout = 500;
                if (MyPort.IsOpen == true && pb != null)
                {
                    pb.ProgressBarShow(true, "", 0, 1000);
                }
                return MyPort.IsOpen;
            }
            catch
            {
                // Any failure while creating or opening the port, such as an unknown or busy port
                // name, is reported as false.
                return false;
            }
        }
        public void Close(ProgressBarUserControlViewModel pb)
        {
            if (MyPort != null)
            {
                MyPort.Close();
            }
            if (pb != null)
            {
                pb.ProgressBarShow(false, "", 1, 5);
            }
        }
        public virtual SIO_STATUS_LIST Transmit(byte[] tx)
        {
            throw new Exception("Not implemented yet!");
        }
        public SIO_STATUS_LIST Receive(int maxCount, out int rx_count, out byte[] rx_buffer, ProgressBarUserControlViewModel pb)
        {
            byte b = 0;
            int rxByteCount = 0;
            int maxRxData = 4;
            int maxCmdCount = maxCount;
            rx_count = 0;
            rx_buffer = new byte[maxCount];
            if (pb != null)
            {
                pb.Maximum = maxCount;
            }
            // At least four bytes are always read. After the third byte, the counter becomes
            // CRC16.GetSioLen's value and is decremented before each further read. For example, a
            // length of 10 gives nine more reads, so 12 bytes in total.
            while ((--maxCmdCount > 0 && rxByteCount < maxCount) || rxByteCount < maxRxData)
            {
                try
                {
                    if (pb != null && maxCmdCount % 100 == 0)
                    {
                        pb.Value += 100;
                    }
                    b = (byte)MyPort.ReadByte();
                }
                catch (Exception e)
                {
                    Console.WriteLine("SIO-Read:" + e.Message);
                    // A read timeout ends up here, and rx_count stays 0 even if some bytes had
                    // already arrived.
                    return SIO_STATUS_LIST.FAIL_RX_BYTES;
                }
                rx_buffer[rxByteCount++] = b;
                if (rxByteCount == 3)
                {
                    maxCmdCount = CRC16.GetSioLen(rx_buffer);
                }
            }
            rx_count = rxByteCount;
            // A reply that fills the whole buffer is treated as a failure, so maxCount must be
            // larger than the longest expected frame.
            if (rxByteCount >= maxCount)
            {
                return SIO_STATUS_LIST.FAIL_RX_BYTES;
            }
            return SIO_STATUS_LIST.OK;
        }

        public virtual void EraseRxBuffer()
        {
            if (MyPort != null)
            {
                if (MyPort.IsOpen == false)
                {
                    return;
                }
                // Discards pending input so the next Receive starts at a fresh frame.
                while (MyPort.BytesToRead > 0)
                {
                    MyPort.ReadByte();
                }
            }
        }
        public virtual bool SioTransfer()
        {
            return false;
        }
        public virtual bool Receive(string port)
        {
            return false;
        }

        public enum SIO_STATUS_LIST
        {
            OK,
            FAIL_INVALID_CMD = 0x080, // 128
            FAIL_DATA_FORMAT = 0x081, // 129
            FAIL_PARAMETER_VALUE = 0x082, // 130
            FAIL_DEVICE_BUSY = 0x083, // 131
            FAIL_TRANSMIT_ERROR = 0x0FD, // 253
            FAIL_RX_BYTES = 0x0FE,   // 254
            FAIL_BUFFER_OVERFLOW = 0x0FF // 255
        };

        public enum STEUERZEICHEN_LISTE
        {
            STX = 0x02,
            ETX = 0x03
        }
    }
}
