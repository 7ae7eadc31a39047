/*
 * Wraps a WebDAV client for file transfer and folder operations on a Nextcloud-style server, with
 * DataBufferClass carrying file bytes between the network and callers. NextCloudClient reads the
 * server address, share and credentials from application settings, builds the WebDAV client in its
 * constructor, and exposes blocking bool-returning methods. Each of those methods calls a private
 * WebDav_ helper and turns any exception into a console line and false. Download and Upload go
 * through the shared MyBuffer instance, so downloaded bytes are handed out by reference and an
 * upload adopts the caller's buffer. Every remote path is resolved under the configured share by
 * GetDavUri.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Net;
using System.Net.Http;

using WebDav;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using valviRel;


using System.Threading;

namespace Cloud
{
    /// <summary>
    /// Holds file content for download, upload and decryption; Count is the number of valid bytes,
    /// and BufferLength can be larger.
    /// </summary>
    public class DataBufferClass
    {
        /// <summary>
        /// Minimum capacity of a fresh buffer; the constructors never allocate less, but
        /// StreamToByteArray can replace the array with one of any size.
        /// </summary>
        public const int BUFFER_SIZE = 20000;
        /// <summary>
        /// Number of valid bytes at the start of DataBuffer; only the constructors and
        /// StreamToByteArray set it.
        /// </summary>
        private int _Count;
        public int Count
        {
            get { return _Count; }
            private set { _Count = value; }
        }
        public int BufferLength
        {
            get { return DataBuffer.Length; }
        }

        /// <summary>
        /// The field initializer and the default constructor both allocate BUFFER_SIZE bytes, and
        /// the data constructor replaces this first array with its own.
        /// </summary>
        private byte[] DataBuffer = new byte[BUFFER_SIZE];

        public DataBufferClass()
        {
            DataBuffer = new byte[BUFFER_SIZE];
            Count = 0;
        }
        /// <summary>
        /// Copies the first count bytes of data into an array at least BUFFER_SIZE long: count 500
        /// gives a 20000-byte array with Count 500, while count 30000 gives exactly 30000. data
        /// must hold at least count bytes, or the loop throws IndexOutOfRangeException.
        /// </summary>
        public DataBufferClass(byte[] data, int count)
        {
            DataBuffer = new byte[Math.Max(count, BUFFER_SIZE)];
            Count = count;

            for (int i = 0; i < Count; i++)
            {
                DataBuffer[i] = data[i];
            }
        }
        /// <summary>
        /// Wraps the first Count bytes of the live array without copying, so changes to the array
        /// show in the stream; the upload helpers send this stream.
        /// </summary>
        public MemoryStream ToMemoryStream()
        {
            return new MemoryStream(DataBuffer, 0, Count);
        }
        /// <summary>
        /// Decrypts only the valid bytes with the application's Encrypt helper and returns its
        /// string result; bytes beyond Count are never passed.
        /// </summary>
        public string DecryptToString()
        {
            valviRel.Utilities.Encrypt myEncrypt = new valviRel.Utilities.Encrypt();
            MemoryStream src = new MemoryStream(DataBuffer, 0, Count);

            return myEncrypt.DecryptStream(src);
        }
        /// <summary>
        /// Copies from the stream's current position to its end into a new array of exact length.
        /// </summary>
        private byte[] ReadFully(Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// A MemoryStream is copied through ToArray, which takes every byte from the start whatever
        /// its Position; any other stream is read from its current position to the end.
        /// </summary>
        public void StreamToByteArray(Stream stream)
        {

            if (stream is MemoryStream)
            {
                // Replaces the fixed array with a copy of the whole stream, so BufferLength
                // and Count follow the stream length.
                DataBuffer = ((MemoryStream)stream).ToArray();
                Count = (int)stream.Length;
            }
            else
            {
                DataBuffer = ReadFully(stream);
                Count = DataBuffer.Length;
            }
        }
        /// <summary>
        /// Bounds are checked against Count, not the array length: an index below zero, or at or
        /// beyond Count, returns 0 instead of throwing.
        /// </summary>
        public byte ToByte(int index)
        {
            byte value = 0;
            if ((index >= 0 ) && (index < Count))
            {
                value = DataBuffer[index];
            }
            return value;
        }
        /// <summary>
        /// Maps each byte value 0 to 255 straight to the char with the same code, with no text
        /// decoding; an out-of-range index gives the char with code 0.
        /// </summary>
        public char ToChar(int index)
        {
            return (char) ToByte(index);
        }
        /// <summary>
        /// Returns the internal array itself, which can be longer than Count; writes through it
        /// change the buffer.
        /// </summary>
        public byte[] GetDataBuffer
        {
            get { return DataBuffer; }
        }
    }
    public class NextCloudClient
    {
        /// <summary>
        /// True when the WebDAV client object was built; InitClient sends no request, so this says
        /// nothing about whether the server answers or the credentials work.
        /// </summary>
        public bool Connected { get; private set; }

        /// <summary>
        /// Static readonly fields are read once, when the class is first used, so later changes to
        /// the settings reach no instance created afterwards.
        /// </summary>
        private static readonly string CloudServer   = valviRel.Application_Settings.Settings.CloudServer;
        private static readonly string CloudShareUrl = valviRel.Application_Settings.Settings.CloudShareUrl;
        private static readonly string CloudUser     = valviRel.Application_Settings.Settings.CloudUser;
        private static readonly string CloudPassword = valviRel.Application_Settings.Settings.CloudPassword;

        private string BaseUrl;
        private string Username;
        private string Password;

        private IWebDavClient MyWebDAV;

        const string davpath = "remote.php/webdav";
        const string fileShare = "/files/public";

        const string ocspath = "ocs/v1.php/";
        const string ocsServiceShare = "apps/files_sharing/api/v1";
                          
        /// <summary>
        /// Working buffer: WebDav_Download fills it in place and WebDav_Upload sends it, while
        /// Download and Upload hand out or take in this same reference.
        /// </summary>
        private DataBufferClass MyBuffer = new DataBufferClass();

        public NextCloudClient()
        {
            BaseUrl = CloudServer;
            Username = CloudUser;
            Password = CloudPassword;

            Connected = InitClient();
        }

        /// <summary>
        /// On success buffer refers to MyBuffer itself, so a later Download through this client
        /// refills the object the caller holds. If the request fails without an exception, buffer
        /// is still set to MyBuffer with its earlier contents; if an exception is thrown, buffer is
        /// left unchanged.
        /// </summary>
        public bool Download(string path, ref DataBufferClass buffer)
        {
            bool bOK = false;

            try
            {
                bOK = WebDav_Download(path);
                buffer = MyBuffer;
            }
            catch (Exception e)
            {
                // The helpers block on Result, so a failing request arrives as an
                // AggregateException and its outer message is what gets printed.
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        /// <summary>
        /// Writes the downloaded bytes to dest_filename, creating or truncating it; no file is
        /// touched when the download reports failure.
        /// </summary>
        public bool Download_ToFile(string path, string dest_filename)
        {
            bool bOK = false;

            try
            {
                bOK = WebDav_Download(path);

                if (bOK)
                using (var bw = new BinaryWriter(new FileStream(dest_filename, FileMode.Create)))
                {
                    // Only Count bytes are written, so the unused tail of the array never reaches
                    // the file.
                    for (int i = 0; i < MyBuffer.Count; i++)
                    {
                        bw.Write(MyBuffer.ToByte(i));
                    }
                }
            }
            catch (Exception e)
            {
                // The file write can throw after the download already set bOK true, for example
                // when the destination folder is missing, so the result is forced back to false.
                bOK = false;
                Console.WriteLine("Exception: " + e.Message);
            }
            return bOK;
        }
        /// <summary>
        /// Sends buffer, which then becomes the internal buffer, so the next Download overwrites
        /// what the caller holds.
        /// </summary>
        public bool Upload(string path, ref DataBufferClass buffer)
        {
            bool bOK = false;

            try
            {
                MyBuffer = buffer;
                bOK = WebDav_Upload(path, null);
                buffer = MyBuffer;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        /// <summary>
        /// True only when the PROPFIND succeeds; a missing item, a refused login and a network
        /// error all yield false.
        /// </summary>
        public bool Exists(string path)
        {
            bool bOK = false;

            try
            {
                bOK = WebDav_Exists(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        public bool CreateDirectory(string path)
        {
            bool bOK = false;

            try
            {
                bOK = WebDav_CreateDirectory(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        /// <summary>
        /// overwrite is passed on to the server request; under WebDAV rules, false makes the copy
        /// fail when the destination already exists.
        /// </summary>
        public bool Copy(string path_src, string path_dest, bool overwrite)
        {
            bool bOK = false;

            try
            {
                bOK = WebDav_Copy(path_src, path_dest, overwrite);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        public bool Move(string path_src, string path_dest, bool overwrite)
        {
            bool bOK = false;

            try
            {
                bOK = WebDav_Move(path_src, path_dest, overwrite);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        public bool Deleate(string path)
        {
            bool bOK = false;

            try
            {
                bOK = WebDav_Delete(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }


        /// <summary>
        /// Sets TLS 1.2 process-wide through ServicePointManager, then builds the client with
        /// network credentials, a five-second request timeout and no proxy. A malformed BaseUrl
        /// makes the Uri constructor throw and leaves MyWebDAV null, so every later operation fails
        /// inside its wrapper and returns false.
        /// </summary>
        private bool InitClient()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            bool bOK;
            try
            {
                var clientParams = new WebDavClientParams
                {
                    BaseAddress = new Uri(BaseUrl),
                    Credentials = new NetworkCredential(Username, Password),
                    Timeout = new TimeSpan(0, 0, 5),
                    UseProxy = false
                };

                // Added to the default headers, so every request carries it, WebDAV calls
                // included.
                clientParams.DefaultRequestHeaders.Add("OCS-APIRequest", "true");
                var networkCreadential = (NetworkCredential)clientParams.Credentials.GetCredential(new System.Uri(BaseUrl), "Basic");

                MyWebDAV = new WebDavClient(clientParams);
                bOK = true;
            }
            catch(Exception e)
            {
                Console.WriteLine("Init Client: " + e.Message);
                bOK = false;
                MyWebDAV = null;
            }

            return bOK;
        }

        /// <summary>
        /// Builds the full address under the configured share: path "a/b.cfg" gives BaseUrl +
        /// "/remote.php/webdav/" + CloudShareUrl + "/a/b.cfg". The path is appended as is, with no
        /// slash trimming or escaping here.
        /// </summary>
        private Uri GetDavUri(string path)
        {   // Share
            return new Uri(BaseUrl + "/" + davpath + "/" + CloudShareUrl + "/" + path);
        }

        /// <summary>
        /// Joins service and action with one slash unless service is empty:
        /// ("apps/files_sharing/api/v1", "shares") gives "apps/files_sharing/api/v1/shares", and
        /// ("", "shares") gives "shares".
        /// </summary>
        private string GetOcsPath(string service, string action)
        {
            string sep;
            sep = (service.Equals("")) ? "" : "/";
            return service + sep + action;
        }
        private byte[] StreamToBuffer(Stream src)
        {
            const int buffer_size = 20000;
            byte[] buffer= new byte[buffer_size];

            src.Write(buffer, 0, (int)src.Length);

            return buffer;
        }

        /// <summary>
        /// Blocks on the GET and, on success, copies the response stream into MyBuffer in place;
        /// after a failed status MyBuffer keeps its earlier contents.
        /// </summary>
        private bool WebDav_Download(string path)
        {
            var ocspath = GetDavUri(path);

            WebDavStreamResponse response = MyWebDAV.GetRawFile(ocspath).Result;

            bool bOK = response.IsSuccessful;

            if (bOK)
            {
                 MyBuffer.StreamToByteArray(response.Stream);
            }

            return bOK;
        }

        /// <summary>
        /// Sends the first Count bytes of MyBuffer; only the path part of the resolved URI is
        /// handed to PutFile, not the full address.
        /// </summary>
        private bool WebDav_Upload(string path, string contentType)
        {
            var ocspath = GetDavUri(path);
            MemoryStream src = MyBuffer.ToMemoryStream();

            WebDavResponse response = MyWebDAV.PutFile(ocspath.AbsolutePath, src).Result;
            return response.IsSuccessful;
        }
        private bool WebDav_Exists(string path)
        {
            var ocspath = GetDavUri(path);

            WebDavResponse response = MyWebDAV.Propfind(ocspath).Result;
            return response.IsSuccessful;
        }
        /// <summary>
        /// Creates each level of path in turn, sending MKCOL only for levels whose existence check
        /// fails.
        /// </summary>
        private bool WebDav_CreateDirectory(string path)
        {
            // Folders that already exist count as success.
            bool bOK = true;
            Uri uri;

            uri = GetDavUri(path);

            // For "/Parametrierung/NewDir" the split gives "", "Parametrierung" and "NewDir";
            // Path.Combine then turns them into "", "Parametrierung" and "Parametrierung" joined
            // to "NewDir" with the platform separator, and each of these is checked in that order.
            string[] parts = path.Split('\\', '/');
            for (int i=0; i<parts.Length; i++)
            {
                if (i > 0)
                {
                    parts[i] = System.IO.Path.Combine(parts[i-1], parts[i]);
                }
                    
                if (WebDav_Exists(parts[i]) == false)
                {
                    uri = GetDavUri(parts[i]);

                    WebDavResponse response = MyWebDAV.Mkcol(uri).Result;
                    bOK = response.IsSuccessful;

                    // The first failed MKCOL ends the loop and the method returns false, since
                    // deeper levels would sit under a missing parent.
                    if (bOK == false)
                        break;

                }
            }
            return bOK;
        }
        private bool WebDav_Delete(string path)
        {
            var ocspath = GetDavUri(path);

            WebDavResponse response = MyWebDAV.Delete(ocspath).Result;
            return response.IsSuccessful;
        }
        /// <summary>
        /// Source and destination both go through GetDavUri, so both are paths relative to the
        /// share.
        /// </summary>
        private bool WebDav_Copy(string source, string destination, bool overwrite)
        {
            Uri sourceUri = GetDavUri(source);
            Uri destinationUri = GetDavUri(destination);

            CopyParameters parameters = new CopyParameters
            {
                Overwrite = overwrite
            };

            WebDavResponse response = MyWebDAV.Copy(sourceUri, destinationUri, parameters).Result;
            return response.IsSuccessful;
        }
        private bool WebDav_Move(string source, string destination, bool overwrite )
        {
            Uri sourceUri = GetDavUri(source);
            Uri destinationUri = GetDavUri(destination);

            MoveParameters parameters = new MoveParameters
            {
                Overwrite = overwrite
            };

            WebDavResponse response = MyWebDAV.Move(sourceUri, destinationUri, parameters).Result;
            return response.IsSuccessful;
        }

        // ====================================================
        public void DoTest()
        {
            // Runs a fixed sequence against the server and prints each result. It goes on after a
            // failure, though later steps depend on earlier ones: the copy needs the uploaded file
            // and the new folder, the move needs the copy, and the delete needs the move.
            bool bOK = true;
            string source;
            string dest;

            // -- Paramterierung

            source = "/Parametrierung/test_cfg.cfg";
            DataBufferClass buffer = new DataBufferClass();

            Console.WriteLine("");
            Console.Write("Download File: " + source);
            bOK = Download(source, ref buffer);
            Console.WriteLine(" Result: " + (bOK ? "OK" : "FEHLER"));

            source = "/Parametrierung/test_cfg_write_1.cfg";
            Console.Write("Upload File: " + source);
            // Uploads MyBuffer, which the preceding Download filled, so the downloaded file is
            // written back under a new name.
            bOK = Upload(source, ref MyBuffer);
            Console.WriteLine(" Result: " + (bOK ? "OK" : "FEHLER"));


            source = "/Parametrierung/test_cfg_write_1.cfg";
            Console.Write("Exists File: " + source);
            bOK = Exists(source);
            Console.WriteLine(" Result: " + (bOK ? "OK" : "FEHLER"));

            source = "/Parametrierung/NewDir";
            Console.Write("Create Directory: " + source);
            bOK = CreateDirectory(source);
            Console.WriteLine(" Result: " + (bOK ? "OK" : "FEHLER"));

            source = "/Parametrierung/test_cfg_write_1.cfg";
            dest = "/Parametrierung/NewDir/test_cfg_write_1.cfg";
            Console.Write("Copy File: " + source + " --> " + dest);
            bOK = Copy(source, dest, true);
            Console.WriteLine(" Result: " + (bOK ? "OK" : "FEHLER"));

            source = "/Parametrierung/NewDir/test_cfg_write_1.cfg";
            dest = "/Parametrierung/NewDir/test_cfg_write_2.cfg";
            Console.Write("Move File: " + source + " --> " + dest);
            bOK = Move(source, dest, true);
            Console.WriteLine(" Result: " + (bOK ? "OK" : "FEHLER"));

            source = "/Parametrierung/NewDir/test_cfg_write_2.cfg";
            Console.Write("Delete: " + source);
            bOK = Deleate(source);
            Console.WriteLine(" Result: " + (bOK ? "OK" : "FEHLER"));

        }
    }
}
