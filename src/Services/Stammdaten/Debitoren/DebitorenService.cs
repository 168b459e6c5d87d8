/*
 * Stores the injected HttpClient in _httpClient; its base address and user agent are set at
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Debitoren
{
    public class DebitorenService : IDebitorenService
    {
        private readonly HttpClient _httpClient;

        public DebitorenService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
