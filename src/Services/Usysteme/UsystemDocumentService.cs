/*
 * Holds the injected HttpClient in _httpClient; its base address and user agent are set at
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Usysteme
{
    public class UsystemDocumentService : IUsystemDocumentService
    {
        private readonly HttpClient _httpClient;

        public UsystemDocumentService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
