/*
 * Stores the injected HttpClient in _httpClient, the field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Memoires
{
    public class MemoireService : IMemoireService
    {
        private readonly HttpClient _httpClient;

        public MemoireService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
