/*
 * Holds the injected HttpClient in _httpClient; its base address and user agent are set at
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Kerben
{
    public class KerbenService : IKerbenService
    {
        private readonly HttpClient _httpClient;

        public KerbenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
