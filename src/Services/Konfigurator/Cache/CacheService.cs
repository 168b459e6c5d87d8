/*
 * Stores the injected HttpClient in _httpClient, the field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Cache
{
    public class CacheService : ICacheService
    {
        private readonly HttpClient _httpClient;

        public CacheService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
