/*
 * Keeps the HttpClient injected by the container in _httpClient, the field the registration tests
 * read by name through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Konfigurator.FassungenMetallBlacklist
{
    public class FassungenMetallBlacklistService : IFassungenMetallBlacklistService
    {
        private readonly HttpClient _httpClient;

        public FassungenMetallBlacklistService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
