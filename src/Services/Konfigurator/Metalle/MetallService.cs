/*
 * Keeps the injected HttpClient in _httpClient; the registration tests check it apart from the
 * other MetallService.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Metalle
{
    public class MetallService : IMetallService
    {
        private readonly HttpClient _httpClient;

        public MetallService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
