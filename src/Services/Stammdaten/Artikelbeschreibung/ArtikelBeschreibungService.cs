/*
 * Keeps the HttpClient handed in by the container in _httpClient, the field the registration tests
 * read by name through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Artikelbeschreibung
{
    public class ArtikelBeschreibungService : IArtikelBeschreibungService
    {
        private readonly HttpClient _httpClient;

        public ArtikelBeschreibungService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
