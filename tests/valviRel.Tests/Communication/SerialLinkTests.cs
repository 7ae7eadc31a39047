/*
 * Checks the serial link against the device process started by DeviceFixture on a pseudo-terminal
 * pair, with a new fixture per test. Requests are built by hand in the record layout the support
 * libraries use, and replies are read at fixed offsets. A reply has a four-byte header, then
 * records starting at offset 4. A read record holds index (2 bytes), type (2), writeEnable (1),
 * count (2), count value bytes and access (1), so its length is 8 plus count.
 */
using System;
using valviRel.common_lib.Model;
using valviRel.Communication.SIO;
using valviRel.Communication.USB;
using valviRel.DeviceInfo;
using Xunit;

namespace valviRel.Tests.Communication
{
    /// <summary>
    /// The serial link (Communication Touch_SioIO_Class, common_lib USBItem/MeasuringValueClass) against the device stand-in,
    /// called as de90_support_lib/ea1x_support_lib call it. Stand-in table: 0 string "DE90" (read only), 1 uint16 250 (0..1000), ...
    /// </summary>
    public class SerialLinkTests
    {
        // a write record as de90_support_lib/ea1x_support_lib Parameter2SioBytes build it: index u16, type u16, count u16, value
        private static int WriteRecord(byte[] tx, ushort index, ushort type, byte[] value)
        {
            // BitConverter writes the machine's byte order, which on the usual little-endian hosts
            // matches the order the reply is read back in.
            BitConverter.GetBytes(index).CopyTo(tx, 0);
            BitConverter.GetBytes(type).CopyTo(tx, 2);
            BitConverter.GetBytes((ushort)value.Length).CopyTo(tx, 4);
            value.CopyTo(tx, 6);
            // Header plus value length; a uint16 value gives 6 + 2 = 8.
            return 6 + value.Length;
        }

        // the first read record of a reply (index u16, type u16, writeEnable u8, count u16, value, access u8)
        private static ushort ReadOneUInt16(string port, ushort index)
        {
            byte[] rx = new byte[10000];
            Assert.True(new Touch_SioIO_Class(port, false).ReadOneParameterValue(index, false, ref rx));
            // The record index sits right after the four-byte header, and the value starts at
            // offset 11, after type, writeEnable and count.
            Assert.Equal(index, BitConverter.ToUInt16(rx, 4));
            return BitConverter.ToUInt16(rx, 11);
        }

        [Theory]
        [InlineData("DE90", "SNDE900001")]
        [InlineData("EA15", "SNEA150001")]
        public void ReadDeviceInfo_FillsTypeFirmwareAndSerialOfTheDeviceClass(string type, string serial)
        {
            using (DeviceFixture dev = new DeviceFixture(type))
            {
                USBItem item = new USBItem(new USBDetector.USB_DeviceProperties() { COMPort = dev.PortPath }, new DeviceInfoClass());
                DeviceInfoClass info;

                // Type, firmware and serial come from the device process, and ComPort echoes the
                // path the item was built with.
                Assert.True(item.ReadDeviceInfo(out info));
                Assert.Equal(type, info.DeviceType);
                Assert.Equal("1.28", info.FwRev);
                Assert.Equal(serial, info.SerialNumber);
                Assert.Equal(dev.PortPath, info.ComPort);
            }
        }

        [Fact]
        public void ReadAllParametersValues_ReturnsEveryRecordOfTheTable()
        {
            using (DeviceFixture dev = new DeviceFixture("DE90"))
            {
                Touch_SioIO_Class sio = new Touch_SioIO_Class(dev.PortPath, false);
                byte[] rx = new byte[10000];

                int count = sio.ReadAllParametersValues(ref rx, true);
                sio.Close(sio.SioProgressbar);

                // The returned byte count is the frame length from GetSioLen plus 2.
                Assert.Equal(CRC16.GetSioLen(rx) + 2, count);
                int i = 4, records = 0;
                while (i < count - 9)
                {
                    Assert.Equal(records, BitConverter.ToUInt16(rx, i));
                    // The count field lies 5 bytes into a record, so the next record starts 8 +
                    // count bytes further; a uint16 record, for example, advances i by 10.
                    i += 8 + BitConverter.ToUInt16(rx, i + 5);
                    records++;
                }
                Assert.Equal(6, records);
                // Record 0 is the read-only type string, whose value starts at offset 11.
                Assert.Equal("DE90", valviRel.Utilities.Converter.ByteArrayToString(ref rx, 11, 16));
            }
        }

        [Fact]
        public void SendParameterValue_ChangesWhatALaterReadReturns()
        {
            using (DeviceFixture dev = new DeviceFixture("DE90"))
            {
                byte[] tx = new byte[10000];
                byte[] rx = new byte[10000];
                // Parameter 1 is the uint16 that starts at 250 with the range 0..1000, and type 3
                // is the value passed for it.
                int n = WriteRecord(tx, 1, 3, BitConverter.GetBytes((ushort)300));

                Assert.True(new Touch_SioIO_Class(dev.PortPath, false).SendParameterValue(false, n, ref tx, ref rx, ""));
                Assert.Equal(300, ReadOneUInt16(dev.PortPath, 1));
            }
        }

        [Fact]
        public void SendParameterValue_ErrorStatusIsNoSuccessAndChangesNothing()
        {
            using (DeviceFixture dev = new DeviceFixture("DE90"))
            {
                byte[] tx = new byte[10000];
                byte[] rx = new byte[10000];
                // Above the maximum of 1000, so the device refuses the write.
                int n = WriteRecord(tx, 1, 3, BitConverter.GetBytes((ushort)3000)); // above the maximum 1000

                Assert.False(new Touch_SioIO_Class(dev.PortPath, false).SendParameterValue(false, n, ref tx, ref rx, ""));
                // Byte 3 of the reply carries the status, here AN_NOT_ALLOWED.
                Assert.Equal((byte)SIO_START_BYTE.AN_NOT_ALLOWED, rx[3]);
                // The refused index is little-endian in bytes 4–5: 1 + 256 × 0 = 1.
                Assert.Equal(1, rx[4] + 256 * rx[5]); // the refused parameter, as de90_support_lib reads it
                // The refusal leaves the stored value at its start value of 250.
                Assert.Equal(250, ReadOneUInt16(dev.PortPath, 1));
            }
        }

        [Fact]
        public void ReadMeasuringValues_ParsesChannelsAndSwitchingStates()
        {
            using (DeviceFixture dev = new DeviceFixture("DE90"))
            {
                byte[] rx = new byte[10000];
                MeasuringValueClass values = new MeasuringValueClass();

                Assert.True(new Touch_SioIO_Class(dev.PortPath, false).ReadMeasuringValues(false, ref rx));
                // SetValuesFromSioBytes parses the reply into channels, which GetMeasuringValue
                // addresses from 1.
                Assert.True(values.SetValuesFromSioBytes(ref rx));

                Assert.Equal(3, values.ChannelCount);
                Assert.Equal("8.000 mA", values.GetMeasuringValue(1).InputValueString);
                Assert.Equal("250.0 mbar", values.GetMeasuringValue(1).MeasuringValueString);
                Assert.Equal(250.0, values.GetMeasuringValue(1).MeasuringValueDouble);
                Assert.Equal("6.00 V", values.GetMeasuringValue(2).OutputValueString);
                Assert.False(values.GetMeasuringValue(2).SP1_SwitchingState); // channel 1 at 0 mbar: SP1 off, SP2 on
                Assert.True(values.GetMeasuringValue(2).SP2_SwitchingState);
            }
        }

        [Fact]
        public void Receive_ReplyWithBadChecksumFailsTheChecksumTest()
        {
            // SioTransfer shows a MessageBox for this reply; its check (CheckRxTelegram) rests on CRC16.TestChecksum
            using (DeviceFixture dev = new DeviceFixture("DE90", null, "--bad-checksum"))
            {
                Touch_SioIO_Class sio = new Touch_SioIO_Class(dev.PortPath, false);
                byte[] tx = new byte[] { 0x02, 5, 0, 0x30, 0, 0, 0x03 };
                // Writes the two checksum bytes into tx[4] and tx[5], leaving the end byte 0x03
                // last.
                CRC16.CalculateChecksum(tx, 4, 1, out tx[4], out tx[5]);
                int count;
                byte[] rx;

                Assert.True(sio.Open(dev.PortPath));
                Assert.Equal(SioBase.SIO_STATUS_LIST.OK, sio.Transmit(tx));
                // Receive still reports OK, so a corrupt checksum is caught only by TestChecksum
                // on the received frame.
                Assert.Equal(SioBase.SIO_STATUS_LIST.OK, sio.Receive(10000, out count, out rx, null));
                sio.Close(null);

                Assert.Equal(CRC16.GetSioLen(rx) + 2, count);
                Assert.False(CRC16.TestChecksum(rx));
            }
        }
    }
}
