/*
 * Keeps the injected HttpClient in _httpClient, whose base address and user agent come from the
 * registration settings.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Stammdaten.CalculationData
{
    public class CalculationDataService : ICalculationDataService
    {
        private readonly HttpClient _httpClient;

        public CalculationDataService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
