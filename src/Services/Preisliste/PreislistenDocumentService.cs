using System.Net.Http;

namespace Api.Gt.Client.Services.Preisliste
{
    public class PreislistenDocumentService : IPreislistenDocumentService
    {
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Holds the injected HttpClient in _httpClient; the registration tests read this field by
        /// name through reflection.
        /// </summary>
        public PreislistenDocumentService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
