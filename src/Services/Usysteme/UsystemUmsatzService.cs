/*
 * Holds the injected HttpClient in _httpClient; the registration tests read this field by name
 * through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Usysteme
{
    public class UsystemUmsatzService : IUsystemUmsatzService
    {
        private readonly HttpClient _httpClient;

        public UsystemUmsatzService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
