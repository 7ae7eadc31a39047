using System;

namespace valviRel.Communication.SIO
{
    /// <summary>
    /// Pruefsumme der SIO-Telegramme: CRC-16/MODBUS (Polynom 0x8005 gespiegelt = 0xA001, Startwert 0xFFFF).
    /// Telegramm: STX, LenL, LenH, CMD/Status, Daten[n], CSL, CSH, ETX mit Len = n + 5;
    /// die Summe laeuft ueber LenL bis zum letzten Datenbyte.
    /// </summary>
    public static class CRC16
    {
        public const ushort POLYNOM = 0xA001;
        public const ushort START_VALUE = 0xFFFF;

        /// <summary>
        /// Laenge aus Byte 1 (low) und 2 (high); das ganze Telegramm ist Len + 2 Bytes lang.
        /// </summary>
        public static int GetSioLen(byte[] sio_bytes)
        {
            return sio_bytes[1] + 256 * sio_bytes[2];
        }

        /// <summary>
        /// CRC ueber sio_bytes[start] bis sio_bytes[end - 1].
        /// </summary>
        public static ushort CalculateChecksum(byte[] sio_bytes, int end, int start, out byte csl, out byte csh)
        {
            ushort crc = START_VALUE;
            for (int i = start; i < end; i++)
            {
                crc ^= sio_bytes[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 0x0001) != 0)
                    {
                        crc = (ushort)((crc >> 1) ^ POLYNOM);
                    }
                    else
                    {
                        crc = (ushort)(crc >> 1);
                    }
                }
            }
            csl = (byte)(crc & 0xff);
            csh = (byte)(crc >> 8);
            return crc;
        }

        /// <summary>
        /// Prueft die Pruefsumme eines empfangenen Telegramms.
        /// </summary>
        public static bool TestChecksum(byte[] sio_bytes)
        {
            if (sio_bytes == null || sio_bytes.Length < 3)
            {
                return false;
            }
            int len = GetSioLen(sio_bytes);
            if (len < 4 || len + 1 > sio_bytes.Length)
            {
                return false;
            }
            byte csl, csh;
            CalculateChecksum(sio_bytes, len - 1, 1, out csl, out csh);
            return (sio_bytes[len - 1] == csl) && (sio_bytes[len] == csh);
        }
    }
}
