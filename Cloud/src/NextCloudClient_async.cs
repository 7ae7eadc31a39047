/*
 * Offers the same blocking bool-returning file operations as NextCloudClient, but the server
 * address and credentials come from the constructor, and each private WebDav_ helper is an async
 * task that the public method waits on. Paths are resolved directly under the WebDAV root with no
 * share segment, and CreateDirectory creates only the last level. Download and Upload share the
 * MyBuffer instance with callers by reference, so a download refills an object the caller may
 * still hold. Failures are printed to the console and returned as false.
 */
using System;
using System.Threading.Tasks;

using System.Net;
using System.Net.Http;

using WebDav;
using System.Security.Cryptography.X509Certificates;
using System.IO;

namespace Cloud
{
    public class NextCloudClient_async
    {
        public bool Connected { get; private set; }

        private string BaseUrl;
        private string Username;
        private string Password;

        private IWebDavClient MyWebDAV;

        const string davpath = "remote.php/webdav";
        const string fileShare = "/files/public";

        const string ocspath = "ocs/v1.php/";
        const string ocsServiceShare = "apps/files_sharing/api/v1";
                          
        private DataBufferClass MyBuffer = new DataBufferClass();

        /// <summary>
        /// Stores the given address and credentials, then builds the WebDAV client; Connected only
        /// reports that this construction succeeded, because no request is sent.
        /// </summary>
        public NextCloudClient_async(string baseUrl, string username, string password)
        {
            BaseUrl = baseUrl;
            Username = username;
            Password = password;

            Connected = InitClient();
        }

        /// <summary>
        /// Wait blocks the calling thread until the download task ends; an exception escaping the
        /// task arrives wrapped in an AggregateException and is caught below. On success buffer
        /// refers to MyBuffer itself.
        /// </summary>
        public bool Download(string path, ref DataBufferClass buffer)
        {
            bool bOK = false;

            try
            {
                var t = WebDav_Download(path);
                t.Wait();
                bOK = t.Result;
                buffer = MyBuffer;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        public bool Upload(string path, ref DataBufferClass buffer)
        {
            bool bOK = false;

            try
            {
                MyBuffer = buffer;
                var t = WebDav_Upload(path, null);
                t.Wait();
                bOK = t.Result;
                // The caller's buffer becomes the internal buffer, is uploaded and then handed back.
                buffer = MyBuffer;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        /// <summary>
        /// Any unsuccessful PROPFIND status, not only not-found, returns false.
        /// </summary>
        public bool Exists(string path)
        {
            bool bOK = false;

            try
            {
                var t = WebDav_Exists(path);
                t.Wait();
                bOK = t.Result;   
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        /// <summary>
        /// Blocks on a single-level create, which also returns true when the folder already exists.
        /// </summary>
        public bool CreateDirectory(string path)
        {
            bool bOK = false;

            try
            {
                var t = WebDav_CreateDirectory(path);
                t.Wait();
                bOK = t.Result;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        public bool Copy(string path_src, string path_dest, bool overwrite)
        {
            bool bOK = false;

            try
            {
                var t = WebDav_Copy(path_src, path_dest, overwrite);
                t.Wait();
                bOK = t.Result;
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
                var t = WebDav_Move(path_src, path_dest, overwrite);
                t.Wait();
                bOK = t.Result;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }
        /// <summary>
        /// Removes the item at path; the result is the DELETE status alone.
        /// </summary>
        public bool Deleate(string path)
        {
            bool bOK = false;

            try
            {
                var t = WebDav_Delete(path);
                t.Wait();
                bOK = t.Result;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }

            return bOK;
        }


        /// <summary>
        /// Same setup as the synchronous client: TLS 1.2 is set for the whole process, requests
        /// time out after five seconds and bypass any proxy. A malformed baseUrl throws in the Uri
        /// constructor, leaving MyWebDAV null and Connected false.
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
        /// Appends path straight after the WebDAV root, so path needs a leading slash:
        /// "/Parametrierung/test_cfg.cfg" gives BaseUrl +
        /// "/remote.php/webdav/Parametrierung/test_cfg.cfg"; without it the segments run together.
        /// </summary>
        private Uri GetDavUri(string path)
        {
            return new Uri(BaseUrl + "/" + davpath + path);
        }


        /// <summary>
        /// Joins service and action with one slash unless service is empty, in which case action is
        /// returned alone.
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
        /// The response is disposed when the using block ends, so its stream is copied into
        /// MyBuffer inside the block. Only HttpRequestException is caught and logged here, with its
        /// inner message; any other exception, such as a request cancelled by the five-second
        /// timeout, propagates to Download's Wait.
        /// </summary>
        private async Task<bool> WebDav_Download(string path)
        {
            bool ret = false;
            var ocspath = GetDavUri(path);

            try
            {
                using (WebDavStreamResponse response = await MyWebDAV.GetRawFile(ocspath))
                {
                    ret = response.IsSuccessful;

                    if (ret)
                    {
                        MyBuffer.StreamToByteArray(response.Stream);
                    }
                }
            }
            catch (HttpRequestException e)
            {
                Console.WriteLine(e.Message);
                if (e.InnerException != null)
                {
                    Console.WriteLine(e.InnerException.Message);
                }
            }
            return ret;
        }

        private bool WebDav_Upload2(string path, string contentType)
        {
            var ocspath = GetDavUri(path);
            MemoryStream src = MyBuffer.ToMemoryStream();

            WebDavResponse response = MyWebDAV.PutFile(ocspath.AbsolutePath, src).Result;
            return response.IsSuccessful;
        }

        /// <summary>
        /// Sends the first Count bytes of MyBuffer through a stream over its array; only the path
        /// part of the resolved URI goes to PutFile.
        /// </summary>
        private async Task<bool> WebDav_Upload(string path, string contentType)
        {
            var ocspath = GetDavUri(path);
            MemoryStream src = MyBuffer.ToMemoryStream();

            WebDavResponse response = await MyWebDAV.PutFile(ocspath.AbsolutePath, src);
            return response.IsSuccessful;
        }




        private async Task<bool> WebDav_Exists(string path)
        {
            var ocspath = GetDavUri(path);

            WebDavResponse response = await MyWebDAV.Propfind(ocspath);
            return response.IsSuccessful;
        }
        /// <summary>
        /// Creates only the last segment and does not walk parent folders, so a missing parent
        /// makes the MKCOL fail and false is returned. An item already at path counts as success,
        /// with no request beyond the PROPFIND.
        /// </summary>
        private async Task<bool> WebDav_CreateDirectory(string path)
        {
            bool bOK = false;
            Uri uri;

            uri = GetDavUri(path);

            if ((await WebDav_Exists(path)) == false)
            {
                WebDavResponse response = await MyWebDAV.Mkcol(uri);
                bOK = response.IsSuccessful;
            }
            else
            {
                bOK = true;
            }    
            return bOK;
        }
        private async Task<bool> WebDav_Delete(string path)
        {
            var ocspath = GetDavUri(path);

            WebDavResponse response = await MyWebDAV.Delete(ocspath);
            return response.IsSuccessful;
        }
        /// <summary>
        /// With overwrite false the server can refuse an existing destination, and that refusal
        /// returns false.
        /// </summary>
        private async Task<bool> WebDav_Copy(string source, string destination, bool overwrite)
        {
            Uri sourceUri = GetDavUri(source);
            Uri destinationUri = GetDavUri(destination);

            CopyParameters parameters = new CopyParameters
            {
                Overwrite = overwrite
            };

            WebDavResponse response = await MyWebDAV.Copy(sourceUri, destinationUri, parameters);
            return response.IsSuccessful;
        }
        private async Task<bool> WebDav_Move(string source, string destination, bool overwrite )
        {
            Uri sourceUri = GetDavUri(source);
            Uri destinationUri = GetDavUri(destination);

            MoveParameters parameters = new MoveParameters
            {
                Overwrite = overwrite
            };

            WebDavResponse response = await MyWebDAV.Move(sourceUri, destinationUri, parameters);
            return response.IsSuccessful;
        }

        // ====================================================
        public void DoTest()
        {
            // Same fixed sequence as the synchronous client, each step blocking; here paths are
            // relative to the WebDAV root, and a failed step does not stop the later ones that
            // depend on it.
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
            // MyBuffer, filled by the Download above, is passed by reference, so Upload assigns it
            // to itself and sends the downloaded bytes under a new name.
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
