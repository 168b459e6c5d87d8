/*
 * Holds the injected HttpClient in _httpClient, a field name the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Modifikator
{
    public class ModifikatorService : IModifikatorService
    {
        private readonly HttpClient _httpClient;

        public ModifikatorService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
