/*
 * Stores the injected HttpClient in _httpClient; the registration tests check its base address and
 * user agent through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Kundenumsatz
{
    public class KundenUmsatzService : IKundenUmsatzService
    {
        private readonly HttpClient _httpClient;

        public KundenUmsatzService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
