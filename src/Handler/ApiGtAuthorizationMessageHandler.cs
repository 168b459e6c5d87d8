using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Duende.AccessTokenManagement;

namespace Api.Gt.Client.Handler
{
    /// <summary>
    /// Sets the bearer token of the client-credentials client "ApiGt" on each request. The token
    /// manager caches the token, so the token endpoint is asked again only when it expires. Where
    /// no token can be had, the request is sent without one and the API's answer comes back.
    /// </summary>
    public class ApiGtAuthorizationMessageHandler : DelegatingHandler
    {
        private static readonly ClientCredentialsClientName ClientName = ClientCredentialsClientName.Parse("ApiGt");

        private readonly IClientCredentialsTokenManager _tokenManager;

        public ApiGtAuthorizationMessageHandler(IClientCredentialsTokenManager tokenManager)
        {
            _tokenManager = tokenManager;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            TokenResult<ClientCredentialsToken> result = await _tokenManager.GetAccessTokenAsync(ClientName, null, cancellationToken);
            if (result.WasSuccessful(out ClientCredentialsToken token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token.AccessToken.ToString());
            }
            return await base.SendAsync(request, cancellationToken);
        }
    }
}
