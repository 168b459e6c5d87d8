// Stand-in for the GT web API and the OAuth2 token server that issues its tokens, both outside
// servers that can't be had here. It is not the real API: it knows one client (Stub:ClientId and
// Stub:ClientSecret), issues random bearer tokens for it by the client-credentials grant, and
// answers every other path by echoing the request. Start: dotnet run --project stubs/Api.Gt.Stub
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Stub
{
    public static class Program
    {
        private const Int32 ExpiresIn = 3600;

        public static void Main(String[] args)
        {
            WebApplication app = WebApplication.CreateBuilder(args).Build();
            String clientId = app.Configuration["Stub:ClientId"];
            String clientSecret = app.Configuration["Stub:ClientSecret"];
            // access token -> the client it was issued to
            ConcurrentDictionary<String, String> issued = new ConcurrentDictionary<String, String>();

            app.MapPost("/connect/token", async (HttpContext context) =>
            {
                IFormCollection form = await context.Request.ReadFormAsync();
                (String id, String secret) = Credentials(context.Request, form);
                if (id != clientId || secret != clientSecret)
                {
                    return Results.Json(new { error = "invalid_client" }, statusCode: 400);
                }
                if (form["grant_type"] != "client_credentials")
                {
                    return Results.Json(new { error = "unsupported_grant_type" }, statusCode: 400);
                }
                String token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
                issued[token] = id;
                app.Logger.LogInformation("Issued token #{Count} to {ClientId} for scope {Scope}", issued.Count, id, form["scope"].ToString());
                return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = ExpiresIn, scope = form["scope"].ToString() });
            });

            app.Map("/{**path}", (HttpContext context) =>
            {
                String client = null;
                if (!AuthenticationHeaderValue.TryParse(context.Request.Headers.Authorization, out AuthenticationHeaderValue header)
                    || header.Scheme != "Bearer" || !issued.TryGetValue(header.Parameter ?? "", out client))
                {
                    return Results.StatusCode(StatusCodes.Status401Unauthorized);
                }
                return Results.Json(new
                {
                    method = context.Request.Method,
                    path = context.Request.Path.Value,
                    query = context.Request.QueryString.Value,
                    userAgent = context.Request.Headers.UserAgent.ToString(),
                    client,
                });
            });

            app.Run();
        }

        /// <summary>
        /// The client's id and secret from a Basic Authorization header, whose parts are
        /// form-encoded (RFC 6749, 2.3.1), or else from the form's client_id and client_secret.
        /// </summary>
        private static (String Id, String Secret) Credentials(HttpRequest request, IFormCollection form)
        {
            if (AuthenticationHeaderValue.TryParse(request.Headers.Authorization, out AuthenticationHeaderValue header) && header.Scheme == "Basic")
            {
                String[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(header.Parameter ?? "")).Split(':', 2);
                return parts.Length == 2 ? (WebUtility.UrlDecode(parts[0]), WebUtility.UrlDecode(parts[1])) : (null, null);
            }
            return (form["client_id"], form["client_secret"]);
        }
    }
}
