/*
 * Holds the injected HttpClient in _httpClient; its base address and user agent are set at
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.PreisInfo
{
    public class PreisInfoService : IPreisInfoService
    {
        private readonly HttpClient _httpClient;

        public PreisInfoService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
