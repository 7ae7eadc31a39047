// Stands in for the WebDav.Client library (namespace WebDav), which is not served here: the
// settings a WebDavClient is built from, with the members Cloud sets.
using System;
using System.Collections.Generic;
using System.Net;

namespace WebDav
{
    public class WebDavClientParams
    {
        public WebDavClientParams()
        {
            DefaultRequestHeaders = new Dictionary<string, string>();
            UseProxy = true;
        }

        /// <summary>Relative request paths are resolved against this address.</summary>
        public Uri BaseAddress { get; set; }

        /// <summary>Sent as Basic credentials (Authorization header) with every request.</summary>
        public ICredentials Credentials { get; set; }

        /// <summary>Headers sent with every request.</summary>
        public IDictionary<string, string> DefaultRequestHeaders { get; set; }

        /// <summary>Time a request may take; null keeps the HttpClient default.</summary>
        public TimeSpan? Timeout { get; set; }

        public bool UseProxy { get; set; }
    }
}
