/*
 * Stores the injected HttpClient in _httpClient, the field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Usysteme
{
    public class UsystemService : IUsystemService
    {
        private readonly HttpClient _httpClient;

        public UsystemService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
