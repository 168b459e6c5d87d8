/*
 * Keeps the injected HttpClient in _httpClient, the field the registration tests read by
 * reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.Order
{
    public class OrderService : IOrderService
    {
        private readonly HttpClient _httpClient;

        public OrderService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
