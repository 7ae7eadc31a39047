// Stands in for the WebDav.Client library (namespace WebDav), which is not served here: a WebDAV
// client over HttpClient with the requests Cloud makes (GET, PUT, PROPFIND, MKCOL, DELETE,
// COPY, MOVE), Basic credentials, default headers, timeout and proxy choice from WebDavClientParams.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace WebDav
{
    public interface IWebDavClient
    {
        Task<WebDavStreamResponse> GetRawFile(Uri requestUri);
        Task<WebDavResponse> PutFile(string requestUri, Stream stream);
        Task<WebDavResponse> Propfind(Uri requestUri);
        Task<WebDavResponse> Mkcol(Uri requestUri);
        Task<WebDavResponse> Delete(Uri requestUri);
        Task<WebDavResponse> Copy(Uri sourceUri, Uri destUri, CopyParameters parameters);
        Task<WebDavResponse> Move(Uri sourceUri, Uri destUri, MoveParameters parameters);
    }

    public class WebDavClient : IWebDavClient
    {
        private const string PropfindBody =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propfind xmlns:D=\"DAV:\"><D:allprop/></D:propfind>";

        private readonly HttpClient _client;

        public WebDavClient(WebDavClientParams @params)
        {
            var handler = new HttpClientHandler { UseProxy = @params.UseProxy };
            _client = new HttpClient(handler, true) { BaseAddress = @params.BaseAddress };
            if (@params.Timeout.HasValue)
                _client.Timeout = @params.Timeout.Value;

            foreach (var header in @params.DefaultRequestHeaders)
                _client.DefaultRequestHeaders.Add(header.Key, header.Value);

            // The library hands the credentials to its HttpClientHandler, which answers the
            // server's authentication challenge. This stub instead builds a Basic header from them
            // and sends it with every request, whatever scheme the server asks for.
            NetworkCredential credential = @params.Credentials == null
                ? null : @params.Credentials.GetCredential(@params.BaseAddress, "Basic");
            if (credential != null)
            {
                string token = Convert.ToBase64String(Encoding.UTF8.GetBytes(credential.UserName + ":" + credential.Password));
                _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", token);
            }
        }

        public async Task<WebDavStreamResponse> GetRawFile(Uri requestUri)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, requestUri);
            HttpResponseMessage response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
            Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
            return new WebDavStreamResponse(response, stream);
        }

        /// <summary>requestUri is absolute or a path resolved against BaseAddress.</summary>
        public Task<WebDavResponse> PutFile(string requestUri, Stream stream)
        {
            var request = new HttpRequestMessage(HttpMethod.Put, new Uri(_client.BaseAddress, requestUri));
            request.Content = new StreamContent(stream);
            return Send(request);
        }

        public Task<WebDavResponse> Propfind(Uri requestUri)
        {
            var request = new HttpRequestMessage(new HttpMethod("PROPFIND"), requestUri);
            request.Headers.Add("Depth", "0");
            request.Content = new StringContent(PropfindBody, Encoding.UTF8, "application/xml");
            return Send(request);
        }

        public Task<WebDavResponse> Mkcol(Uri requestUri)
        {
            return Send(new HttpRequestMessage(new HttpMethod("MKCOL"), requestUri));
        }

        public Task<WebDavResponse> Delete(Uri requestUri)
        {
            return Send(new HttpRequestMessage(HttpMethod.Delete, requestUri));
        }

        public Task<WebDavResponse> Copy(Uri sourceUri, Uri destUri, CopyParameters parameters)
        {
            return Send(Transfer("COPY", sourceUri, destUri, parameters.Overwrite));
        }

        public Task<WebDavResponse> Move(Uri sourceUri, Uri destUri, MoveParameters parameters)
        {
            return Send(Transfer("MOVE", sourceUri, destUri, parameters.Overwrite));
        }

        private HttpRequestMessage Transfer(string method, Uri sourceUri, Uri destUri, bool overwrite)
        {
            var request = new HttpRequestMessage(new HttpMethod(method), sourceUri);
            request.Headers.Add("Destination", new Uri(_client.BaseAddress, destUri).AbsoluteUri);
            request.Headers.Add("Overwrite", overwrite ? "T" : "F");
            return request;
        }

        private async Task<WebDavResponse> Send(HttpRequestMessage request)
        {
            using (request)
            using (HttpResponseMessage response = await _client.SendAsync(request).ConfigureAwait(false))
            {
                // Only the status code is kept. The library's WebDavResponse also carries the
                // response's reason phrase as its Description.
                return new WebDavResponse((int)response.StatusCode);
            }
        }
    }
}
