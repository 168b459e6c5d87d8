/*
 * Stores the injected HttpClient in _httpClient, whose base address and user agent come from
 * registration.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Preisliste
{
    public class FilterService : IFilterService
    {
        private readonly HttpClient _httpClient;

        public FilterService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
