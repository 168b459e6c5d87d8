/*
 * Keeps the HttpClient injected by the container in _httpClient, set to the registered base
 * address and user agent.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Stuecklisten
{
    public class StuecklistenService : IStuecklistenService
    {
        private readonly HttpClient _httpClient;

        public StuecklistenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
