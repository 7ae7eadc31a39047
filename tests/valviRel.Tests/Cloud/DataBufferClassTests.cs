// The cloud's .dat files are encrypted by Utilities Encrypt; DataBufferClass decrypts a downloaded one.
using System.IO;
using Cloud;
using valviRel.Utilities;
using Xunit;

namespace valviRel.Tests.Cloud
{
    public class DataBufferClassTests
    {
        [Fact]
        public void DecryptToString_ReadsBackWhatEncryptEncrypted()
        {
            // Includes CRLF line ends, an empty line and a negative number, so the round trip must
            // keep these bytes exactly.
            const string text = "P001;10\r\nP002;-2.5\r\n\r\nP100;Ventil\r\n";
            string plain = Path.GetTempFileName();
            string encrypted = Path.GetTempFileName();
            try
            {
                File.WriteAllText(plain, text);
                new Encrypt().EncryptFile(plain, encrypted);
                byte[] bytes = File.ReadAllBytes(encrypted);

                // DataBufferClass wraps the encrypted bytes with their length, and DecryptToString
                // must return the original text unchanged.
                Assert.Equal(text, new DataBufferClass(bytes, bytes.Length).DecryptToString());
            }
            finally
            {
                File.Delete(plain);
                File.Delete(encrypted);
            }
        }
    }
}
