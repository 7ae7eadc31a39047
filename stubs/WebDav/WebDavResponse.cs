// Stands in for the WebDav.Client library (namespace WebDav), which is not served here: the
// results of the WebDAV requests, with the members Cloud reads.
using System;
using System.IO;
using System.Net.Http;

namespace WebDav
{
    public class WebDavResponse
    {
        private readonly int _statusCode;

        internal WebDavResponse(int statusCode)
        {
            _statusCode = statusCode;
        }

        /// <summary>True for a 2xx status.</summary>
        public bool IsSuccessful
        {
            get { return _statusCode >= 200 && _statusCode <= 299; }
        }
    }

    /// <summary>
    /// A response whose body is read as a stream; disposing it releases the connection.
    /// </summary>
    public class WebDavStreamResponse : WebDavResponse, IDisposable
    {
        private readonly HttpResponseMessage _response;

        internal WebDavStreamResponse(HttpResponseMessage response, Stream stream)
            : base((int)response.StatusCode)
        {
            _response = response;
            Stream = stream;
        }

        public Stream Stream { get; private set; }

        public void Dispose()
        {
            if (Stream != null)
                Stream.Dispose();
            _response.Dispose();
        }
    }
}
