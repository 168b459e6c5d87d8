/*
 * Keeps the HttpClient handed in by the container in _httpClient; the registration tests check it
 * through reflection.
 */
using System.Net.Http;

namespace Api.Gt.Client.Services.Usysteme
{
    public class UsystemTextbausteineService : IUsystemTextbausteineService
    {
        private readonly HttpClient _httpClient;

        public UsystemTextbausteineService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
    }
}
