/*
 * Holds the injected HttpClient in _httpClient, a field name the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Farben
{
    public class FarbenService : IFarbenService
    {
        private readonly HttpClient _httpClient;

        public FarbenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
