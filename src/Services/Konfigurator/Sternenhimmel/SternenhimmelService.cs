/*
 * Keeps the injected HttpClient in _httpClient; the registration tests check its base address and
 * user agent through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Sternenhimmel
{
    public class SternenhimmelService : ISternenhimmelService
    {
        private readonly HttpClient _httpClient;

        public SternenhimmelService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
