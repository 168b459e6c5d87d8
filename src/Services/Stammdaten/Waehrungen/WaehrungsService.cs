/*
 * Stores the injected HttpClient in _httpClient; its base address and user agent are set at
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Waehrungen
{
    public class WaehrungsService : IWaehrungsService
    {
        private readonly HttpClient _httpClient;

        public WaehrungsService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
