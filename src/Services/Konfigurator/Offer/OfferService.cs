/*
 * Stores the injected HttpClient in _httpClient, a field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Offer
{
    public class OfferService : IOfferService
    {
        private readonly HttpClient _httpClient;

        public OfferService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
