/*
 * Runs a real in-process web host on a free loopback port, so the library's HTTP pipeline, token
 * handling included, is exercised end to end. StartAsync must be called first. It builds the app,
 * maps a token route and a catch-all API route, and only after starting learns BaseUrl, which
 * RegisterClient and TokenEndpoint depend on. Both handlers bump a shared per-path counter before
 * any check, so tests can assert how many calls arrived, refused ones included.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Api.Gt.Client.Extensions;
using Api.Gt.Client.Settings;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Tests
{
    /// <summary>
    /// Token endpoint and API on 127.0.0.1 for the tests. The token endpoint knows one client and
    /// issues "token-N"; the API answers 401 without such a token, 503 to the first request of a
    /// path under /unavailable, and otherwise echoes the request.
    /// </summary>
    internal sealed class LoopbackGtServer : IAsyncDisposable
    {
        public const String ClientId = "test-client";
        public const String ClientSecret = "test-secret";

        /// <summary>
        /// Per-path hit counts shared by both handlers; it is concurrent because the host may run
        /// requests on several threads at once. Keys are paths without the query string.
        /// </summary>
        private readonly ConcurrentDictionary<String, Int32> _requests = new ConcurrentDictionary<String, Int32>();
        /// <summary>
        /// Null until StartAsync builds it, so DisposeAsync also depends on StartAsync having run.
        /// </summary>
        private WebApplication _app;

        public String BaseUrl { get; private set; }

        public String TokenEndpoint => BaseUrl + "/connect/token";

        /// <summary>
        /// The last token request: Basic credentials, grant type and scope.
        /// </summary>
        public String TokenRequest { get; private set; }

        /// <summary>
        /// GetValueOrDefault yields 0 for a path never requested, which the tests use to prove
        /// nothing arrived.
        /// </summary>
        public Int32 Requests(String path) => _requests.GetValueOrDefault(path);

        /// <summary>
        /// The library registered as a caller does, against this server.
        /// </summary>
        public ServiceProvider RegisterClient(String tokenEndpoint, String clientSecret = ClientSecret)
        {
            ServiceCollection services = new ServiceCollection();
            // Uses BaseUrl, so the server must already be started; a null tokenEndpoint is passed
            // through unchanged for the failure test.
            services.RegisterGtApiClient(
                new ServiceSettings { ServiceUrl = BaseUrl, AppName = "TestApp" },
                new AuthSettings { TokenEndpoint = tokenEndpoint, ClientId = ClientId, ClientSecret = clientSecret, Scopes = "gt.api" });
            return services.BuildServiceProvider();
        }

        public static async Task<LoopbackGtServer> StartAsync()
        {
            LoopbackGtServer server = new LoopbackGtServer();
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            // Port 0 lets the operating system pick a free port, so parallel test runs do not
            // collide.
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            server._app = builder.Build();
            // Token returns Task<IResult>, which would also convert to RequestDelegate and have
            // its result ignored; the cast forces the Delegate overload, so the returned IResult
            // is written.
            server._app.MapPost("/connect/token", (Delegate)server.Token);
            // Catch-all for every other path and method; the literal token route takes precedence
            // for POSTs to /connect/token.
            server._app.Map("/{**path}", server.Api);
            await server._app.StartAsync();
            // Read after StartAsync, because only then does Urls hold the port actually bound
            // instead of 0.
            server.BaseUrl = server._app.Urls.First();
            return server;
        }

        private async Task<IResult> Token(HttpContext context)
        {
            // Counted before validation, so refused attempts count too; the count also names the
            // token, making the first issued token token-1 and a later one token-2.
            Int32 count = _requests.AddOrUpdate("/connect/token", 1, (_, n) => n + 1);
            IFormCollection form = await context.Request.ReadFormAsync();
            String basic = context.Request.Headers.Authorization.ToString().Replace("Basic ", "");
            String credentials = Encoding.UTF8.GetString(Convert.FromBase64String(basic));
            // Recorded before the check, so a refused request is still visible to the tests.
            TokenRequest = $"{credentials} {form["grant_type"]} {form["scope"]}";
            if (credentials != ClientId + ":" + ClientSecret)
            {
                // A refused client gets 400 with invalid_client in the body, not 401.
                return Results.Json(new { error = "invalid_client" }, statusCode: 400);
            }
            return Results.Json(new { access_token = "token-" + count, token_type = "Bearer", expires_in = 3600 });
        }

        private IResult Api(HttpContext context)
        {
            String path = context.Request.Path;
            // Counted before the authorization check, so rejected requests also show up in
            // Requests.
            Int32 count = _requests.AddOrUpdate(path, 1, (_, n) => n + 1);
            String authorization = context.Request.Headers.Authorization;
            // Any issued token number passes; a missing header or any other scheme gets 401.
            if (authorization == null || !authorization.StartsWith("Bearer token-"))
            {
                return Results.StatusCode(401);
            }
            // Because counting happens before the token check, the 503 goes only to the first
            // arrival: if that first call had no token it gets 401, and the next one is echoed.
            if (path.StartsWith("/unavailable") && count == 1)
            {
                return Results.StatusCode(503);
            }
            // For example, GET /etiketten?id=7 with token-1 and agent TestApp yields "GET
            // /etiketten?id=7 Bearer token-1 TestApp".
            return Results.Text($"{context.Request.Method} {path}{context.Request.QueryString} {authorization} {context.Request.Headers.UserAgent}");
        }

        public async ValueTask DisposeAsync()
        {
            await _app.DisposeAsync();
        }
    }
}
