/*
 * Checks retry behaviour of named HTTP clients against a loopback server: a GET through the
 * debitoren client ends in success after a retry, while a POST through the rohling client returns
 * 503 after one attempt. Each test starts its own server, so request counts never carry over.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Api.Gt.Client.Tests
{
    public class ResilienceTests
    {
        [Fact]
        public async Task TransientFailure_IsRetriedOnGet()
        {
            await using LoopbackGtServer server = await LoopbackGtServer.StartAsync();
            using ServiceProvider provider = server.RegisterClient(server.TokenEndpoint);

            HttpResponseMessage response = await provider.GetRequiredService<IHttpClientFactory>().CreateClient("gt_debitorenservice").GetAsync("/unavailable/debitoren");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // Two requests at the server means the first attempt failed and exactly one retry
            // produced the OK.
            Assert.Equal(2, server.Requests("/unavailable/debitoren"));
        }

        [Fact]
        public async Task Post_IsNotRetriedByTheRohlingClient()
        {
            await using LoopbackGtServer server = await LoopbackGtServer.StartAsync();
            using ServiceProvider provider = server.RegisterClient(server.TokenEndpoint);

            HttpResponseMessage response = await provider.GetRequiredService<IHttpClientFactory>().CreateClient("gt_rohlingservice").PostAsync("/unavailable/rohlinge", new StringContent("{}"));

            Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
            // A count of 1 shows no retry happened, so the 503 reaches the caller unchanged.
            Assert.Equal(1, server.Requests("/unavailable/rohlinge"));
        }
    }
}
