using System.Net.Http;

namespace Api.Gt.Client.Services.Preisliste
{
    public class PreislistenSteinService : IPreislistenSteinService
    {
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Keeps the HttpClient injected by the container in _httpClient, set to the registered
        /// base address and user agent.
        /// </summary>
        public PreislistenSteinService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
