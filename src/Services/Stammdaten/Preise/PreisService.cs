/*
 * Stores the injected HttpClient in _httpClient, the field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Preise
{
    public class PreisService : IPreisService
    {
        private readonly HttpClient _httpClient;

        public PreisService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
