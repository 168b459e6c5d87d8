/*
 * Stores the injected HttpClient in _httpClient, a field name the registration tests rely on
 * through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Fassungen
{
    public class FassungsService : IFassungsService
    {
        private readonly HttpClient _httpClient;

        public FassungsService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
