/*
 * Holds the injected HttpClient in _httpClient, the field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services
{
    public class ProfilImageService : IProfilImageService
    {
        private readonly HttpClient _httpClient;

        public ProfilImageService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
