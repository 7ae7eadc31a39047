namespace valviRel.Communication.SIO
{
    /// <summary>
    /// Steuerzeichen der SIO-Telegramme (Byte 0 und letztes Byte) und die Antwort-Codes (Byte 3),
    /// die die Anwendung selbst meldet (AN_ERROR = ungueltiges Datenformat, AN_NOT_ALLOWED = unzulaessiger Parameterwert).
    /// </summary>
    public enum SIO_START_BYTE : byte
    {
        ASCII_STX = 0x02,
        ASCII_ETX = 0x03,
        ASCII_EOT = 0x04,
        ASCII_NAK = 0x15,
        AN_ERROR = 0x81,
        AN_NOT_ALLOWED = 0x82,
    }
}
