/*
 * Holds the injected HttpClient in _httpClient; the registration tests read this field by name
 * through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Vertreter
{
    public class VertreterService : IVertreterService
    {
        private readonly HttpClient _httpClient;

        public VertreterService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
