/*
 * Stores the injected HttpClient in _httpClient, whose base address and user agent come from the
 * registration settings.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.Farbzuschlaege
{
    public class FarbzuschlagService : IFarbzuschlagService
    {
        private readonly HttpClient _httpClient;

        public FarbzuschlagService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
