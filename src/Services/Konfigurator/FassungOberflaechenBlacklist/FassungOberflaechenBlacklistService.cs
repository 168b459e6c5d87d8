/*
 * Keeps the HttpClient handed in by the container in _httpClient, whose base address and user
 * agent come from the registration settings.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.FassungOberflaechenBlacklist
{
    public class FassungOberflaechenBlacklistService : IFassungOberflaechenBlacklistService
    {
        private readonly HttpClient _httpClient;

        public FassungOberflaechenBlacklistService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
