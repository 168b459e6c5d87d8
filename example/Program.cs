using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Api.Gt.Client.Extensions;
using Api.Gt.Client.Services.Etiketten;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Api.Gt.Client.Example
{
    /// <summary>
    /// A caller of the library: registers it from appsettings.json and "--Key=value" arguments,
    /// resolves one service, and sends a GET through each named client that the other arguments
    /// give as pairs of client name and path.
    /// </summary>
    public static class Program
    {
        public static async Task Main(String[] args)
        {
            IConfiguration configuration = new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile("appsettings.json")
                .AddCommandLine(args.Where(a => a.StartsWith("--")).ToArray())
                .Build();

            ServiceCollection services = new ServiceCollection();
            services.RegisterGtApiClient(configuration);
            using ServiceProvider provider = services.BuildServiceProvider();

            IEtikettenService etikettenService = provider.GetRequiredService<IEtikettenService>();
            Console.WriteLine($"Resolved {nameof(IEtikettenService)}: {etikettenService.GetType().FullName}");

            IHttpClientFactory factory = provider.GetRequiredService<IHttpClientFactory>();
            String[] requests = args.Where(a => !a.StartsWith("--")).ToArray();
            for (Int32 i = 0; i + 1 < requests.Length; i += 2)
            {
                using HttpResponseMessage response = await factory.CreateClient(requests[i]).GetAsync(requests[i + 1]);
                Console.WriteLine($"{requests[i]} GET {requests[i + 1]}: {(Int32)response.StatusCode} {response.ReasonPhrase}");
                Console.WriteLine(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
