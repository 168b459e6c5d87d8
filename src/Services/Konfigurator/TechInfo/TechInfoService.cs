/*
 * Keeps the injected HttpClient in _httpClient; its base address and user agent are set at
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.TechInfo
{
    public class TechInfoService : ITechInfoService
    {
        private readonly HttpClient _httpClient;

        public TechInfoService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
