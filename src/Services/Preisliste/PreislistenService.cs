using System.Net.Http;

namespace Api.Gt.Client.Services.Preisliste
{
    public class PreislistenService : IPreislistenService
    {
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Stores the injected HttpClient in _httpClient, a field name the registration tests read
        /// by reflection.
        /// </summary>
        public PreislistenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
