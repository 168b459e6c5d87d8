/*
 * Sends requests through the registered named HttpClients to the loopback server and checks what
 * arrives there. Each request carries a bearer token that is fetched once with client credentials
 * and shared across clients. When the secret is refused, the caller still receives the API's 401.
 * A null token endpoint fails only on the first send, not at registration or when the client is
 * created.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Api.Gt.Client.Tests
{
    public class AuthorizationTests
    {
        [Fact]
        public async Task Requests_CarryOneCachedBearerTokenAndTheirUserAgent()
        {
            await using LoopbackGtServer server = await LoopbackGtServer.StartAsync();
            using ServiceProvider provider = server.RegisterClient(server.TokenEndpoint);
            IHttpClientFactory factory = provider.GetRequiredService<IHttpClientFactory>();

            // Both named clients share one token: the server numbers tokens by how many token
            // requests it has seen, so token-1 in both echoes proves a single fetch.
            String etiketten = await factory.CreateClient("gt_etikettenservice").GetStringAsync("/etiketten?id=7");
            String filter = await factory.CreateClient("gt_filterservice").GetStringAsync("/filter");

            // The echo is method, path with query, Authorization and User-Agent; the etiketten
            // client sends the AppName TestApp, while the filter client sends Api.Gt.Client.
            Assert.Equal("GET /etiketten?id=7 Bearer token-1 TestApp", etiketten);
            Assert.Equal("GET /filter Bearer token-1 Api.Gt.Client", filter);
            Assert.Equal("test-client:test-secret client_credentials gt.api", server.TokenRequest);
            Assert.Equal(1, server.Requests("/connect/token"));
        }

        [Fact]
        public async Task RefusedCredentials_BringTheApisUnauthorizedBack()
        {
            await using LoopbackGtServer server = await LoopbackGtServer.StartAsync();
            using ServiceProvider provider = server.RegisterClient(server.TokenEndpoint, "wrong-secret");

            // The token endpoint answers 400 to the wrong secret, yet the caller gets the API's
            // 401 response rather than an exception.
            HttpResponseMessage response = await provider.GetRequiredService<IHttpClientFactory>().CreateClient("gt_portalservice").GetAsync("/portal");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            Assert.Equal(1, server.Requests("/connect/token"));
        }

        [Fact]
        public async Task MissingTokenEndpoint_ThrowsWhenTheFirstRequestIsSent()
        {
            await using LoopbackGtServer server = await LoopbackGtServer.StartAsync();
            using ServiceProvider provider = server.RegisterClient(null);
            HttpClient client = provider.GetRequiredService<IHttpClientFactory>().CreateClient("gt_portalservice");

            await Assert.ThrowsAsync<ArgumentNullException>(() => client.GetAsync("/portal"));
            // A count of 0 shows the exception is thrown before anything reaches the API.
            Assert.Equal(0, server.Requests("/portal"));
        }
    }
}
