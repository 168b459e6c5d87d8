/*
 * Keeps the injected HttpClient in _httpClient; unlike other services it still resolves when the
 * ServiceUrl is null.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Kunden
{
    public class KundenService : IKundenService
    {
        private readonly HttpClient _httpClient;

        public KundenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
