/*
 * Holds the injected HttpClient in _httpClient, a field name the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services
{
    public class DsgvoService : IDsgvoService
    {
        private readonly HttpClient _httpClient;

        public DsgvoService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
