/*
 * Holds the injected HttpClient in _httpClient, the field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Steine
{
    public class SteinService : ISteinService
    {
        private readonly HttpClient _httpClient;

        public SteinService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
