/*
 * Keeps the HttpClient handed in by the container in _httpClient, whose base address and user
 * agent come from the registration settings.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.OberflaecheProfilformBlacklist
{
    public class OberflaecheProfilformBlacklistService : IOberflaecheProfilformBlacklistService
    {
        private readonly HttpClient _httpClient;

        public OberflaecheProfilformBlacklistService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
