using System;

namespace Api.Gt.Client.Settings
{
    /// <summary>
    /// The client-credentials grant with which the bearer token of the GT API is requested.
    /// </summary>
    public class AuthSettings
    {
        /// <summary>
        /// Absolute URL of the token server's token endpoint.
        /// </summary>
        public String TokenEndpoint { get; set; }

        public String ClientId { get; set; }

        public String ClientSecret { get; set; }

        /// <summary>
        /// Space-separated scopes asked for with the token.
        /// </summary>
        public String Scopes { get; set; }
    }
}
