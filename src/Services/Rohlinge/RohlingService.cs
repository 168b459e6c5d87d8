/*
 * Stores the injected HttpClient in _httpClient, a field name the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Rohlinge
{
    public class RohlingService : IRohlingService
    {
        private readonly HttpClient _httpClient;

        public RohlingService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
