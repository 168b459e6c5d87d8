/*
 * Keeps the injected HttpClient in _httpClient, the field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Feingehalt
{
    public class FeingehaltService : IFeingehaltService
    {
        private readonly HttpClient _httpClient;

        public FeingehaltService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
