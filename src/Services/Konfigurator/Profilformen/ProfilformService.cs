/*
 * Stores the injected HttpClient in _httpClient; the registration tests read this field by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Profilformen
{
    public class ProfilformService : IProfilformService
    {
        private readonly HttpClient _httpClient;

        public ProfilformService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
