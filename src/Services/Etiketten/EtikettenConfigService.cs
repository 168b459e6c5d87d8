/*
 * Keeps the injected HttpClient in _httpClient; the registration tests read this field by
 * reflection, so keep its name.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Etiketten
{
    public class EtikettenConfigService : IEtikettenConfigService
    {
        private readonly HttpClient _httpClient;

        public EtikettenConfigService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
