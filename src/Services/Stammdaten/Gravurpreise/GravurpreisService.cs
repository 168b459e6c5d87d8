/*
 * Holds the injected HttpClient in _httpClient; its base address and user agent are set at
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Gravurpreise
{
    public class GravurpreisService : IGravurpreisService
    {
        private readonly HttpClient _httpClient;

        public GravurpreisService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
