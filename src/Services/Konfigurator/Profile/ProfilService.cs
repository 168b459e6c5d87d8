/*
 * Keeps the injected HttpClient in _httpClient, a field name the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Profile
{
    public class ProfilService : IProfilService
    {
        private readonly HttpClient _httpClient;

        public ProfilService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
