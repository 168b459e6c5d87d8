/*
 * Stores the injected HttpClient in _httpClient, a field name the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.SubKunden
{
    public class SubKundenService : ISubKundenService
    {
        private readonly HttpClient _httpClient;

        public SubKundenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
