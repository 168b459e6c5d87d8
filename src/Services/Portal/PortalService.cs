/*
 * Keeps the injected HttpClient in _httpClient, the field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Portal
{
    public class PortalService : IPortalService
    {
        private readonly HttpClient _httpClient;

        public PortalService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
