/*
 * Keeps the injected HttpClient in _httpClient; its base address and user agent come from the
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Statistik
{
    public class StatistikService : IStatistikService
    {
        private readonly HttpClient _httpClient;

        public StatistikService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
