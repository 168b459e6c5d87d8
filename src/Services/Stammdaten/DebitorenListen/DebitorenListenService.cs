/*
 * Keeps the injected HttpClient in _httpClient; the registration tests check its base address and
 * user agent through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.DebitorenListen
{
    public class DebitorenListenService : IDebitorenListenService
    {
        private readonly HttpClient _httpClient;

        public DebitorenListenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
