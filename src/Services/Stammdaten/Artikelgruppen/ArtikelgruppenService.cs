/*
 * Stores the injected HttpClient in _httpClient; the registration tests check its base address and
 * user agent through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Artikelgruppen
{
    public class ArtikelgruppenService : IArtikelgruppenService
    {
        private readonly HttpClient _httpClient;

        public ArtikelgruppenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
