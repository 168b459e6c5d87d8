/*
 * Checks service registration without sending any request. Every service interface the
 * registration adds must resolve to its class, and that class's private HttpClient must carry the
 * configured base address and one of the known user agents. A second case shows that a null
 * ServiceUrl is tolerated when resolving IKundenService, but makes resolving IEtikettenService
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Api.Gt.Client.Extensions;
using Api.Gt.Client.Services.Etiketten;
using Api.Gt.Client.Services.Konfigurator.Kunden;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Api.Gt.Client.Tests
{
    public class RegistrationTests
    {
        /// <summary>
        /// Reads the private _httpClient field by reflection; GetField returns null for a type
        /// without that field, so this would throw NullReferenceException there.
        /// </summary>
        private static HttpClient HttpClientOf(Object service) =>
            (HttpClient)service.GetType().GetField("_httpClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);

        [Fact]
        public void ConfigurationOverload_ResolvesEveryServiceToItsClass()
        {
            // The configuration overload reads an ApiGt section with AuthSettings and
            // ServiceSettings subsections; nothing listens on port 1 and no request is made.
            IConfiguration configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<String, String>
            {
                ["ApiGt:AuthSettings:TokenEndpoint"] = "http://127.0.0.1:1/connect/token",
                ["ApiGt:AuthSettings:ClientId"] = "client",
                ["ApiGt:AuthSettings:ClientSecret"] = "secret",
                ["ApiGt:AuthSettings:Scopes"] = "gt.api",
                ["ApiGt:ServiceSettings:ServiceUrl"] = "http://127.0.0.1:1/api/",
                ["ApiGt:ServiceSettings:AppName"] = "TestApp",
            }).Build();
            ServiceCollection services = new ServiceCollection();
            services.RegisterGtApiClient(configuration);
            using ServiceProvider provider = services.BuildServiceProvider();

            // Interfaces are taken from the registered descriptors under the Services namespace,
            // so adding or dropping a service changes the expected count of 58.
            List<Type> interfaces = services.Select(d => d.ServiceType)
                .Where(t => t.IsInterface && t.Namespace.StartsWith("Api.Gt.Client.Services")).ToList();
            Assert.Equal(58, interfaces.Count);
            foreach (Type serviceType in interfaces)
            {
                Object service = provider.GetRequiredService(serviceType);
                // Removes the first character of the simple name:
                // Api.Gt.Client.Services.Portal.IPortalService becomes
                // Api.Gt.Client.Services.Portal.PortalService, so each class must share its
                // interface's namespace.
                Assert.Equal(serviceType.FullName.Remove(serviceType.FullName.Length - serviceType.Name.Length, 1), service.GetType().FullName);
                HttpClient httpClient = HttpClientOf(service);
                // The ServiceUrl, trailing slash included, becomes the base address unchanged.
                Assert.Equal(new Uri("http://127.0.0.1:1/api/"), httpClient.BaseAddress);
                // Only membership in this set is checked, not which service gets which user agent.
                Assert.Contains(httpClient.DefaultRequestHeaders.UserAgent.ToString(), new[] { "TestApp", "Api.Gt.Client", "Api.Ag.Client" });
            }
        }

        [Fact]
        public void NullServiceUrl_OnlyKundenServiceResolves()
        {
            ServiceCollection services = new ServiceCollection();
            // ServiceUrl is left null here.
            services.RegisterGtApiClient(
                new ServiceSettings { AppName = "TestApp" },
                new AuthSettings { TokenEndpoint = "http://127.0.0.1:1/connect/token", ClientId = "client", ClientSecret = "secret", Scopes = "gt.api" });
            using ServiceProvider provider = services.BuildServiceProvider();

            // The Kunden service still gets a client, just without a base address.
            Assert.Null(HttpClientOf(provider.GetRequiredService<IKundenService>()).BaseAddress);
            // For the Etiketten service the null ServiceUrl fails at resolution, unlike the null
            // token endpoint, which fails only when a request is sent.
            Assert.Throws<ArgumentNullException>(() => provider.GetRequiredService<IEtikettenService>());
        }
    }
}
