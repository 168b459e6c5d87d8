/*
 * Keeps the injected HttpClient in _httpClient, a field name the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Usysteme
{
    public class UsystemDataService : IUsystemDataService
    {
        private readonly HttpClient _httpClient;

        public UsystemDataService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
