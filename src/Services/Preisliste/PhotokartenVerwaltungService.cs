using System.Net.Http;

namespace Api.Gt.Client.Services.Preisliste
{
    public class PhotokartenVerwaltungService : IPhotokartenVerwaltungService
    {
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Keeps the injected HttpClient in _httpClient; the registration tests check its base
        /// address and user agent through reflection.
        /// </summary>
        public PhotokartenVerwaltungService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
