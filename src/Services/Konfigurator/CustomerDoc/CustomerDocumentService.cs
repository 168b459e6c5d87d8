/*
 * Holds the injected HttpClient in _httpClient; the registration tests check its base address and
 * user agent through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.CustomerDoc
{
    public class CustomerDocumentService : ICustomerDocumentService
    {
        private readonly HttpClient _httpClient;

        public CustomerDocumentService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
