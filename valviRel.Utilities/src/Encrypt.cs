/*
 * Encrypts files and decrypts files or streams with RijndaelManaged, using the UTF-16 bytes of
 * Password as both key and IV. The default CBC mode and PKCS7 padding apply. EncryptFile output
 * can be read back by DecryptFile or by either DecryptStream overload, which decode the result to
 * text in memory.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace valviRel.Utilities
{
    public class Encrypt : Object
    {
        /// <summary>
        /// Changing this value leaves files written with the old value unreadable by these methods.
        /// </summary>
        const string Password = "KEY_HERE";
   
        //have a buffer size constant for the size of our buffer used in the DecryptStream function.
        const int BUFFER_SIZE = 30000;
        public void EncryptFile(string inputFile, string outputFile)
        {
            try
            {
                byte[] passwordBytes = System.Text.Encoding.Unicode.GetBytes(Password);

                FileStream fsCrypt = new FileStream(outputFile, FileMode.Create);

                RijndaelManaged RMCrypto = new RijndaelManaged();

                // Bytes written to cs are encrypted into fsCrypt; the output file is created or
                // overwritten.
                CryptoStream cs = new CryptoStream(fsCrypt,
                    RMCrypto.CreateEncryptor(passwordBytes, passwordBytes),
                    CryptoStreamMode.Write);

                FileStream fsIn = new FileStream(inputFile, FileMode.Open);

                int data;
                while ((data = fsIn.ReadByte()) != -1)
                    cs.WriteByte((byte)data);


                fsIn.Close();
                // Closing cs writes the final padded block and closes fsCrypt; without this step
                // the file would lack its last block.
                cs.Close();
                fsCrypt.Close();
            }
            catch
            {
                // Every exception is swallowed and only reported on the console, so the caller
                // cannot tell that the output is missing or incomplete.
                Console.WriteLine("Encryption failed!", "Error");
            }
        }
        /// <summary>
        /// Unlike EncryptFile, errors reach the caller; a wrong key or damaged input typically
        /// throws CryptographicException when the final padding is checked.
        /// </summary>
        public void DecryptFile(string inputFile, string outputFile)
        {
            byte[] passwordBytes = System.Text.Encoding.Unicode.GetBytes(Password);

            FileStream fsCrypt = new FileStream(inputFile, FileMode.Open);

            RijndaelManaged RMCrypto = new RijndaelManaged();

            CryptoStream cs = new CryptoStream(fsCrypt,
                RMCrypto.CreateDecryptor(passwordBytes, passwordBytes),
                CryptoStreamMode.Read);

            FileStream fsOut = new FileStream(outputFile, FileMode.Create);

            int data;
            while ((data = cs.ReadByte()) != -1)
                fsOut.WriteByte((byte)data);

            fsOut.Close();
            cs.Close();
            fsCrypt.Close();
        }

        /// <summary>
        /// Decrypts from the stream's current position to its end and decodes the bytes with
        /// Encoding.Default. Disposing the BinaryReader also disposes the CryptoStream and input,
        /// so the caller's stream is closed afterwards.
        /// </summary>
        public string DecryptStream(FileStream input)
        {
            byte[] passwordBytes = System.Text.Encoding.Unicode.GetBytes(Password);
            string decryptString = "";
            RijndaelManaged RMCrypto = new RijndaelManaged();
            // create a BinaryReader to decrypt and read the incoming stream ... ex below
            using (BinaryReader br = new BinaryReader(new CryptoStream(input,
                                                              RMCrypto.CreateDecryptor(passwordBytes, passwordBytes),
                                                              CryptoStreamMode.Read)))
            {
                // read the decrypted stream to its end, BUFFER_SIZE bytes at a time
                MemoryStream decrypted = new MemoryStream();
                br.BaseStream.CopyTo(decrypted, BUFFER_SIZE);
                decryptString = System.Text.Encoding.Default.GetString(decrypted.ToArray()); 
            }
            return decryptString;

        }
        /// <summary>
        /// Same steps as the FileStream overload, so input is also closed on return.
        /// </summary>
        public string DecryptStream(MemoryStream input)
        {
            byte[] passwordBytes = System.Text.Encoding.Unicode.GetBytes(Password);
            string decryptString = "";
            RijndaelManaged RMCrypto = new RijndaelManaged();
            // create a BinaryReader to decrypt and read the incoming stream ... ex below
            using (BinaryReader br = new BinaryReader(new CryptoStream(input,
                                                              RMCrypto.CreateDecryptor(passwordBytes, passwordBytes),
                                                              CryptoStreamMode.Read)))
            {
                // read the decrypted stream to its end, BUFFER_SIZE bytes at a time
                MemoryStream decrypted = new MemoryStream();
                br.BaseStream.CopyTo(decrypted, BUFFER_SIZE);
                decryptString = System.Text.Encoding.Default.GetString(decrypted.ToArray()); 
            }
            return decryptString;

        }
    }
}
