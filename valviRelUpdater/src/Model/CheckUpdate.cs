/*
 * Decides whether a newer release is available by reading an update description from a local path
 * or over HTTP and comparing its version with the running one. CheckApplication picks the source
 * with IsLocalFile and reads the text through ReadFileFromLocalFile or ReadFileFromInternet. It
 * then parses the text with AnalyseUpdateInfoFile, which fills an UpdateInfoTyp. The description
 * is plain text with one space-separated tag and value per line. I/O errors in the local reader
 * and web errors in the HTTP reader come back as false rather than as exceptions.
 */
using System;
using System.IO;

namespace valviRelUpdater.Model
{
    public class CheckUpdate
    {
        /// <summary>
        /// Shared by every request; while it stays null, requests carry no cookie container.
        /// </summary>
        static System.Net.CookieContainer cookie = null;

        /// <summary>
        /// Filled by AnalyseUpdateInfoFile; CheckApplication first resets it to empty strings and
        /// version 0.0.0.0.
        /// </summary>
        public struct UpdateInfoTyp
        {
            public string ApplicationName;                              // Name der Download-Applikation
            public string ApplicationDesignation;                       // Bezeichnung des Programms für die Ausgabe
            public Version UpdateVersion;                               // Version der UpdaterANwendung
            public string DownloadURL;                                  // Adresse des Download-Programms
            public string RedirectURL;                                  // auf welche URL soll nach dem Download weitergeleitet werden
        };


        #region Get Update Info

        /// <summary>
        /// Read the text of a local file
        /// </summary>
        /// <param name="fname"></param>
        /// <returns></returns>
        static bool ReadFileFromLocalFile(string fname, out string read_text)
        {
            // Set before the try so the out parameter is assigned even when opening the file
            // fails.
            read_text = "";
            try
            {
                /// Datei öffnen
                using (StreamReader sr = new StreamReader(fname))
                {
                    /// Text von aktueller Position bis zum Ende lesen
                    read_text = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
                // Any exception, such as a missing file or denied access, yields false with empty
                // text.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Certificate validation callback that accepts a certificate only when sslPolicyErrors is
        /// None, so a name mismatch or chain problem rejects it.
        /// </summary>
        public static bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }


        /// <summary>
        /// / Datei aus dem Internet holen
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        static bool ReadFileFromInternet(string url, out string read_text)
        {
            try
            {
                // A random query value makes each request URL distinct, so a cache cannot serve an
                // older copy; for example .../update.txt becomes .../update.txt?random=123456.
                Random r = new Random();
                url = url + "?random=" + r.Next().ToString();
                // This assignment is process-wide: every later ServicePointManager connection in
                // the process is limited to TLS 1.2.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(url);

                req.CookieContainer = cookie;

                using (var webResponse = req.GetResponse())
                using (var receiveStream = webResponse.GetResponseStream())
                using (var readStream = new StreamReader(receiveStream, System.Text.Encoding.Default))
                {
                    // Text is decoded with Encoding.Default, not with the charset the response
                    // declares.
                    read_text = readStream.ReadToEnd();
                }
                return true;
            }
            catch (System.Net.WebException ex)
            {
                // Only WebException, such as a failed connection or an HTTP error status, becomes
                // false; other exceptions reach the caller.
                System.Diagnostics.Trace.WriteLine("ReadFileFormInternet: " + ex.Status.ToString());
                read_text = "";
                return false;
            }
        }


        public static bool AnalyseUpdateInfoFile(string update_info_content, out UpdateInfoTyp updateInfo)
        {
            // Splitting on CR and LF separately leaves an empty entry between each CRLF pair; such
            // entries give an empty tag and match nothing.
            var lines = update_info_content.Split(new char[] { '\r', '\n' });
            updateInfo.ApplicationName = "";
            updateInfo.ApplicationDesignation = "";
            updateInfo.UpdateVersion = new Version("0.0.0.0");
            updateInfo.DownloadURL = "";
            updateInfo.RedirectURL = "";

            foreach (var line in lines)
            {
                var items = line.Split(new char[] { ' ' });
                if (items.Length > 0)
                {
                    // Tags match in any case, and when a tag appears twice the later line wins.
                    var tag = items[0].ToUpper();
                    if (tag == "APPLICATION")
                    {
                        updateInfo.ApplicationName = items.Length > 1 ? items[1] : "";
                    }
                    if (tag == "APPLICATIONDESIGNATION")
                    {
                        // Only the designation keeps every remaining word: "APPLICATIONDESIGNATION
                        // Release Updater" gives "Release Updater", while the other tags take just
                        // items[1].
                        updateInfo.ApplicationDesignation = items.Length > 1 ? string.Join(" ", items, 1, items.Length - 1) : "";
                    }
                    if (tag == "VERSION")
                    {
                        updateInfo.UpdateVersion = new Version(items.Length > 1 ? items[1] : "0.0.0.0");
                    }
                    if (tag == "DOWNLOAD")
                    {
                        updateInfo.DownloadURL = items.Length > 1 ? items[1] : "";
                    }
                    if (tag == "REDIRECT")
                    {
                        updateInfo.RedirectURL = items.Length > 1 ? items[1] : "";
                    }
                }
            }
            // The result is always true; callers can only spot a missing tag by its empty default.
            return true;
        }

        /// <summary>
        /// Test if it's a local File
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        static bool IsLocalFile(string url)
        {
            // Null or empty input returns false, which sends CheckApplication down the internet
            // branch.
            if (url != null && url != "")
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
                {
                    return true;
                }
                return uri.IsFile;
            }
            return false;
        }

        #endregion

        #region Check The Application

        /// <summary>
        /// Read the url for a updated version
        /// </summary>
        /// <param name="path_ToUpdateInfoFile"></param>
        /// <param name="AppVersion"></param>
        /// <returns></returns>
        public static bool CheckApplication(string path_ToUpdateInfoFile, Version AppVersion)
        {
            // Overload for callers that need only the yes/no answer and discard the parsed
            // details.
            UpdateInfoTyp updateInfo;
            return CheckApplication(path_ToUpdateInfoFile, AppVersion, out updateInfo);
        }


        public static bool CheckApplication(
            string path_ToUpdateInfoFile,
            Version AppVersion, out UpdateInfoTyp updateInfo)
        {
            bool ok = false;
            var infoFileContent = "";

            // Filling the out struct first makes it fully assigned on every return path, including
            // failed reads.
            updateInfo.ApplicationName = "";
            updateInfo.ApplicationDesignation = "";
            updateInfo.DownloadURL = "";
            updateInfo.RedirectURL = "";
            updateInfo.UpdateVersion = new Version("0.0.0.0");

            if (IsLocalFile(path_ToUpdateInfoFile))
            {
                Uri uri;
                if (Uri.TryCreate(path_ToUpdateInfoFile, UriKind.Absolute, out uri))
                {
                    path_ToUpdateInfoFile = uri.LocalPath;
                }
                // Checking existence first lets a missing file return false before the reader is
                // tried.
                ok = System.IO.File.Exists(path_ToUpdateInfoFile);
                if (ok)
                {
                    ok = ReadFileFromLocalFile(
                        path_ToUpdateInfoFile,
                        out infoFileContent);
                }
            }
            else
            {
                ok = ReadFileFromInternet(
                    path_ToUpdateInfoFile, out infoFileContent);
            }

            if (ok)
            {
                if (AnalyseUpdateInfoFile(
                    infoFileContent,
                    out updateInfo))
                {
                    ok = updateInfo.UpdateVersion > AppVersion;
                }
            }

            return ok;
        }

        #endregion
    }
}
