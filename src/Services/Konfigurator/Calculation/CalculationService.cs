/*
 * Keeps the injected HttpClient, set to the registered base address and user agent, in
 * _httpClient.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Calculation
{
    public class CalculationService : ICalculationService
    {
        private readonly HttpClient _httpClient;

        public CalculationService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
