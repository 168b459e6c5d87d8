/*
 * Holds the injected HttpClient in _httpClient; the registration tests check its base address and
 * user agent through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.ArtikelZusatz
{
    public class ArtikelZusatzService : IArtikelZusatzService
    {
        private readonly HttpClient _httpClient;

        public ArtikelZusatzService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
