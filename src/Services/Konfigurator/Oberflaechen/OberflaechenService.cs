/*
 * Holds the injected HttpClient in _httpClient; the registration tests read this field by name
 * through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Oberflaechen
{
    public class OberflaechenService : IOberflaechenService
    {
        private readonly HttpClient _httpClient;

        public OberflaechenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
