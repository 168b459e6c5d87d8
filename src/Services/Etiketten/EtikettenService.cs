/*
 * Keeps the injected HttpClient in _httpClient; the registration tests read this field by name
 * through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Etiketten
{
    public class EtikettenService : IEtikettenService
    {
        private readonly HttpClient _httpClient;

        public EtikettenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
