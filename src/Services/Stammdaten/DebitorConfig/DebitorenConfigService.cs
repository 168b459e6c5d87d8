/*
 * Holds the injected HttpClient in _httpClient; the registration tests read this field by name
 * through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.DebitorConfig
{
    public class DebitorenConfigService : IDebitorenConfigService
    {
        private readonly HttpClient _httpClient;

        public DebitorenConfigService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
