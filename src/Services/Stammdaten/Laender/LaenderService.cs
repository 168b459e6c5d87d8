/*
 * Keeps the injected HttpClient in _httpClient, a field name the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Laender
{
    public class LaenderService : ILaenderService
    {
        private readonly HttpClient _httpClient;

        public LaenderService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
