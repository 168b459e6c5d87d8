/*
 * Keeps the injected HttpClient in _httpClient; its base address and user agent are set at
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Artikel
{
    public class ArtikelService : IArtikelService
    {
        private readonly HttpClient _httpClient;

        public ArtikelService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
