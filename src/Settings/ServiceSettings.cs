using System;

namespace Api.Gt.Client.Settings
{
    /// <summary>
    /// Where the GT API is and how the client names itself to it.
    /// </summary>
    public class ServiceSettings
    {
        /// <summary>
        /// Base address of every service client.
        /// </summary>
        public String ServiceUrl { get; set; }

        /// <summary>
        /// User-Agent of the clients whose registration sends the application's name.
        /// </summary>
        public String AppName { get; set; }
    }
}
