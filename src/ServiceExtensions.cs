/*
 * Registers in the dependency injection container a family of typed HttpClient services that all
 * call the backend at serviceOptions.ServiceUrl. It also adds client credentials token management
 * for a client named "ApiGt", an in-memory distributed cache and a 30 second timeout for every
 * factory-built HttpClient. Each registration builds the same pipeline: a configure action sets
 * User-Agent and BaseAddress, ApiGtAuthorizationMessageHandler wraps the request, a standard
 * resilience handler (tuned for a few clients) sits inside it, and a SocketsHttpHandler with a
 * bounded pooled connection lifetime sends it. The IConfiguration overload only reads settings and
 * delegates here, and either must run before the provider is built.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using Api.Gt.Client.Handler;
using Api.Gt.Client.Settings;
using Duende.AccessTokenManagement;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Http.Resilience;

namespace Api.Gt.Client.Extensions
{
    // https://www.c-sharpcorner.com/article/what-is-ihttpclientfactory/
    public static class ServiceExtensions
    {
        /// <summary>
        /// Unit is minutes, since every use passes it to TimeSpan.FromMinutes: most clients keep a
        /// pooled connection for 5 minutes, while the configurator group and a few others double it
        /// to 10. Once a connection reaches that age it takes no new requests and is closed, so the
        /// handler opens a fresh one and resolves the host name of ServiceUrl again.
        /// </summary>
        private const Int32 PoolConnectionLifetime = 5;

        /// <summary>
        /// Methode für die DI- Container- Registrierung aller Services des Clients.
        /// 
        /// Jeder HttpClient- basierte Service- Provider wird mit den Standard Polly- Konfigurationen ausgestattet.
        /// 
        /// Der SocketsHttpHandler dient für das Aktivieren des Pooling und für Aktivieren der Recovery von Verbindungen auf Basis einer maximalen TTL.
        /// Wird die Lifetime auf INFINITE gesetzt, gibt es keine Zeitbegrenzung bis ein Connection- Close- Event von Seiten des Servers für alle Payload übermittelt wurde.
        /// 
        /// https://stackoverflow.com/questions/71451483/httpclientfactorys-pooledconnectionlifetime-and-pooledconnectionidletimeout-sh
        /// 
        /// Beschreibung als Experiment (https://stackoverflow.com/questions/19765153/machines-sockets-are-split-after-some-time) C#.HttpClient Object can't concurrent limited by [HTTP 429: Too Many Requests]
        /// 
        /// Allowed aspnetcore sockethandler https://learn.microsoft.com/en-us/dotnet/core/compatibility/core-libraries/8.0/sockethandler-available
        /// 
        /// </summary>
        /// <param name="services"></param>
        /// <param name="serviceOptions"></param>
        /// <param name="authOptions"></param>
        /// <returns></returns>
        public static IServiceCollection RegisterGtApiClient(this IServiceCollection services, ServiceSettings serviceOptions, AuthSettings authOptions)
        {
            // Supplies an IDistributedCache kept in process memory, and only if none was
            // registered before, because the call uses TryAdd; a cache the host registered earlier
            // stays in place. Anything here that caches through that interface keeps its entries
            // in this process only: they are not shared between instances and are lost on restart.
            services.AddDistributedMemoryCache();
            // Sets up OAuth 2.0 client credentials token management and defines one client under
            // the key "ApiGt"; settings are looked up by that exact string, so any code that
            // requests a token by client name must use it unchanged.
            services
                .AddClientCredentialsTokenManagement()
                    .AddClient("ApiGt", client =>
                    {
                        // The lambda runs when the named client options are first built, not
                        // during registration, so a null TokenEndpoint (ArgumentNullException) or
                        // a relative or malformed one (UriFormatException) fails only at the first
                        // token request. new Uri needs an absolute value with scheme and host
                        // here.
                        client.TokenEndpoint = new Uri(authOptions.TokenEndpoint);
                        // Turns the raw configured string into the library's typed client id; like
                        // the endpoint above, whatever this rejects surfaces when the options are
                        // first read, not at startup.
                        client.ClientId = ClientId.Parse(authOptions.ClientId);
                        // The secret comes unchanged from AuthSettings; through the IConfiguration
                        // overload it is read from the key ApiGt:AuthSettings:ClientSecret, so any
                        // configuration source the host adds, such as environment variables, can
                        // supply it.
                        client.ClientSecret = ClientSecret.Parse(authOptions.ClientSecret);
                        // Scopes is a single string, so several scopes must be written
                        // space-separated in one value, as the OAuth 2.0 scope parameter expects,
                        // for example "read write" rather than separate keys.
                        client.Scope = Scope.Parse(authOptions.Scopes);
                    });
            // ConfigureAll targets every named HttpClientFactoryOptions instance, not only the
            // clients registered in this method, so any other HttpClient the host creates through
            // the factory gets this action too. Options actions run in registration order; because
            // this one is registered before the AddHttpClient calls below, it runs first on each
            // client creation and a client's own configure action can override it.
            services.ConfigureAll<HttpClientFactoryOptions>(options =>
            {
                // HttpClient.Timeout spans the whole SendAsync call, including every handler in
                // the pipeline and therefore all resilience retries and waits; with the default
                // completion option it also covers buffering the response body. When it fires, the
                // caller sees a TaskCanceledException rather than a Polly rejection.
                options.HttpClientActions.Add(client => client.Timeout = TimeSpan.FromSeconds(30));
            });
            // AddHttpMessageHandler<T> resolves T from the container each time the factory builds
            // a handler chain, and a DelegatingHandler instance can sit in only one chain because
            // its InnerHandler is set once. Transient lifetime gives each chain a new instance; a
            // singleton would make the second chain throw InvalidOperationException.
            services.AddTransient<ApiGtAuthorizationMessageHandler>();


            // Typed client for the Etiketten service: the implementation is registered as
            // transient and receives, through its constructor, an HttpClient built from the
            // "gt_etikettenservice" configuration. Handlers added first wrap those added later, so
            // the authorization handler runs once per logical call and the resilience handler
            // repeats attempts inside it. This registration keeps the library's standard
            // resilience defaults.
            services.AddHttpClient<Api.Gt.Client.Services.Etiketten.IEtikettenService, Api.Gt.Client.Services.Etiketten.EtikettenService>("gt_etikettenservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // With no configure callback, the standard resilience handler uses its defaults: a
            // concurrency rate limiter, a 30 second total timeout, up to 3 retries with
            // exponential backoff starting at 2 seconds and jitter, a circuit breaker, and a 10
            // second timeout per attempt.
            services.AddHttpClient<Api.Gt.Client.Services.Etiketten.IEtikettenConfigService, Api.Gt.Client.Services.Etiketten.EtikettenConfigService>("gt_etikettenconfigservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // The standard resilience pipeline is keyed by client name, so "gt_portalservice" has
            // its own circuit breaker; failures here do not open the breaker of any other client,
            // and all instances of this typed client share one breaker state.
            services.AddHttpClient<Api.Gt.Client.Services.Portal.IPortalService, Api.Gt.Client.Services.Portal.PortalService>("gt_portalservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // This client and a handful of others send a fixed User-Agent instead of
            // serviceOptions.AppName, while keeping the same base address, authorization handler,
            // 5 minute connection lifetime and default resilience settings.
            services.AddHttpClient<Api.Gt.Client.Services.Preisliste.IPreislistenSteinService, Api.Gt.Client.Services.Preisliste.PreislistenSteinService>("gt_preislisten_stein_service", (serviceProvider, httpClient) =>
            {
                // HttpHeaders.Add validates the value against the User-Agent grammar and throws
                // FormatException on a malformed one; a literal string like this cannot fail at
                // runtime, whereas an AppName from configuration is checked on every client
                // creation.
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // The configure action runs each time the factory creates an HttpClient, that is each
            // time this typed service is resolved, so an invalid ServiceUrl throws
            // UriFormatException at resolution, not during registration.
            services.AddHttpClient<Api.Gt.Client.Services.Preisliste.IPhotokartenVerwaltungService, Api.Gt.Client.Services.Preisliste.PhotokartenVerwaltungService>("gt_photokartenverwaltungservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Relative request paths are combined with BaseAddress by URI rules: a base ending in
            // "/api/" plus "items" gives ".../api/items", while a base ending in "/api" without
            // the slash replaces the last segment and gives ".../items". Every client here shares
            // that same base.
            services.AddHttpClient<Api.Gt.Client.Services.Preisliste.IPreislistenService, Api.Gt.Client.Services.Preisliste.PreislistenService>("gt_preislistenservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Filter service client with a fixed User-Agent and its own resilience profile: a
            // longer total timeout and more, shorter-spaced retries than the defaults, while the
            // rate limiter, attempt timeout and circuit breaker keep their default values.
            services.AddHttpClient<Api.Gt.Client.Services.Preisliste.IFilterService, Api.Gt.Client.Services.Preisliste.FilterService>("gt_filterservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler(cfg =>
            {
                // Raises the total budget for one logical call, covering all attempts and the
                // waits between them, from the default 30 to 40 seconds; when it runs out, the
                // pipeline throws a Polly TimeoutRejectedException instead of returning a
                // response.
                cfg.TotalRequestTimeout = new Microsoft.Extensions.Http.Resilience.HttpTimeoutStrategyOptions { Timeout = TimeSpan.FromSeconds(40) };
                // With a 500 ms exponential delay the waits before retries one to five are centred
                // near 0.5, 1, 2, 4 and 8 seconds, about 15.5 seconds together, before jitter
                // spreads them. Fast failures fit all five retries into 40 seconds; attempts that
                // each run into the 10 second attempt timeout hit the total limit first. A fresh
                // options object resets every unset field to library defaults.
                cfg.Retry = new Microsoft.Extensions.Http.Resilience.HttpRetryStrategyOptions
                {
                    UseJitter = true,
                    MaxRetryAttempts = 5,
                    BackoffType = Polly.DelayBackoffType.Exponential,
                    Delay = TimeSpan.FromMilliseconds(500),
                };
            });

            // Price-list document client, configured exactly like the filter client: fixed
            // User-Agent, 5 minute connection lifetime, 40 second total timeout and five jittered
            // exponential retries.
            services.AddHttpClient<Api.Gt.Client.Services.Preisliste.IPreislistenDocumentService, Api.Gt.Client.Services.Preisliste.PreislistenDocumentService>("gt_preislisten_document", (serviceProvider, httpClient) =>
            {
                // Same fixed product token as the filter client; header values are validated when
                // added, so only the grammar of this literal matters.
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler(cfg =>
            {
                // Each registration builds its own options object, so changing this 40 second
                // limit affects only "gt_preislisten_document" and not the filter or usystem
                // revenue clients that carry the same numbers.
                cfg.TotalRequestTimeout = new Microsoft.Extensions.Http.Resilience.HttpTimeoutStrategyOptions { Timeout = TimeSpan.FromSeconds(40) };
                // Same retry arithmetic as the filter client: waits near 0.5, 1, 2, 4 and 8
                // seconds, about 15.5 seconds in all, bounded overall by the 40 second total
                // timeout set just above.
                cfg.Retry = new Microsoft.Extensions.Http.Resilience.HttpRetryStrategyOptions
                {
                    UseJitter = true,
                    MaxRetryAttempts = 5,
                    BackoffType = Polly.DelayBackoffType.Exponential,
                    Delay = TimeSpan.FromMilliseconds(500),
                };
            });

            // Rohling client: AppName as User-Agent and a 5 minute connection lifetime; its
            // resilience pipeline keeps the defaults except that write requests are never
            // repeated.
            services.AddHttpClient<Api.Gt.Client.Services.Rohlinge.IRohlingService, Api.Gt.Client.Services.Rohlinge.RohlingService>("gt_rohlingservice", (serviceProvider, httpClient) =>
                        {
                            // user agent setting
                            httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                            // base address
                            httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);

                        })
                        // bearer token hanlder added
                        .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                        .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                        {
                            PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
                        })
                        .AddStandardResilienceHandler(cfg =>
                        {
                            // DisableForUnsafeHttpMethods switches retries off for POST, PUT,
                            // PATCH, DELETE and CONNECT, so a failed or timed-out write is
                            // attempted once and the error reaches the caller, while GET and other
                            // safe methods keep the default three retries. Timeouts, circuit
                            // breaker and rate limiter stay at their defaults.
                            cfg.Retry.DisableForUnsafeHttpMethods();
                        });

            // Start of the master-data clients: from here up to the currency service each
            // registration differs only in interface, implementation and client name, and uses
            // AppName as User-Agent, a 5 minute connection lifetime and default resilience
            // settings.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Feingehalt.IFeingehaltService, Api.Gt.Client.Services.Stammdaten.Feingehalt.FeingehaltService>("gt_feingehaltservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Each client name must be unique; a second AddHttpClient with the same name would
            // append its actions to the first, so the User-Agent would be added twice and both
            // configurations would merge into one client.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Farbzuschlaege.IFarbzuschlagService, Api.Gt.Client.Services.Stammdaten.Farbzuschlaege.FarbzuschlagService>("gt_farbzuschlagservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // IHttpClientFactory.CreateClient("gt_farbenservice") elsewhere would return an
            // untyped HttpClient with this same base address, header and handler chain, because
            // the configuration is stored under the name, not the type.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Farben.IFarbenService, Api.Gt.Client.Services.Stammdaten.Farben.FarbenService>("gt_farbenservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // The factory calls the ConfigurePrimaryHttpMessageHandler lambda once per handler
            // chain, so each chain gets its own SocketsHttpHandler and connection pool; the pooled
            // connection lifetime therefore applies per chain, not across all clients.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.DebitorenListen.IDebitorenListenService, Api.Gt.Client.Services.Stammdaten.DebitorenListen.DebitorenListenService>("gt_debitorenlistenservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Handler chains are recycled by the factory after its handler lifetime, two minutes
            // by default, while connections inside a chain are recycled after 5 minutes; both
            // limits apply, whichever is reached first for a given connection.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Debitoren.IDebitorenService, Api.Gt.Client.Services.Stammdaten.Debitoren.DebitorenService>("gt_debitorenservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Capturing this transient service in a singleton keeps one HttpClient and its handler
            // chain for the life of the process; the 5 minute pooled connection lifetime still
            // recycles the connections underneath it.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.DebitorConfig.IDebitorenConfigService, Api.Gt.Client.Services.Stammdaten.DebitorConfig.DebitorenConfigService>("gt_debitorenconfigservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Default retries handle transient outcomes such as 5xx responses, 408, 429,
            // HttpRequestException and attempt timeouts, and honour a Retry-After header; they
            // apply to every HTTP method, since this client does not disable retries for unsafe
            // methods.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.ArtikelZusatz.IArtikelZusatzService, Api.Gt.Client.Services.Stammdaten.ArtikelZusatz.ArtikelZusatzService>("gt_artikelzusatzservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // When this client's circuit breaker is open, calls fail immediately with a
            // BrokenCircuitException without reaching the backend, until the break duration passes
            // and a trial request succeeds.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Artikelgruppen.IArtikelgruppenService, Api.Gt.Client.Services.Stammdaten.Artikelgruppen.ArtikelgruppenService>("gt_artikelgruppenservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // The default concurrency limiter of the standard handler admits up to 1000 concurrent
            // requests per pipeline and queues none, so request 1001 fails at once with a
            // RateLimiterRejectedException.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Artikelbeschreibung.IArtikelBeschreibungService, Api.Gt.Client.Services.Stammdaten.Artikelbeschreibung.ArtikelBeschreibungService>("gt_artikelbeschreibungsservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Article client: besides the usual settings it sets its own 30 second HttpClient
            // timeout; this action runs after the ConfigureAll action, so a different value here
            // would win for this client alone.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Artikel.IArtikelService, Api.Gt.Client.Services.Stammdaten.Artikel.ArtikelService>("gt_artikelservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);

                //https://stackoverflow.com/questions/74288101/calling-api-from-c-sharp-httpclientfactory-timeout
                httpClient.Timeout = TimeSpan.FromSeconds(30);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Country client with the master-data pattern; its BaseAddress and User-Agent are set
            // anew on each HttpClient, because DefaultRequestHeaders belong to the HttpClient
            // instance, not to the shared handler chain.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Laender.ILaenderService, Api.Gt.Client.Services.Stammdaten.Laender.LaenderService>("gt_laenderservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Master-data metal client; the configurator has its own metal service in another
            // namespace registered under a different name, so the two interfaces resolve
            // independently.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Metall.IMetallService, Api.Gt.Client.Services.Stammdaten.Metall.MetallService>("gt_metallservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Price client; like every client here, the authorization handler sits outside the
            // resilience handler, so retries reuse the request as that handler prepared it instead
            // of passing through the handler again.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Preise.IPreisService, Api.Gt.Client.Services.Stammdaten.Preise.PreisService>("gt_preisservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Bill-of-materials client with the master-data pattern; resilience faults such as
            // timeouts, open circuits or exhausted retries surface to the implementation as
            // exceptions or the last error response, never as silent empty results.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Stuecklisten.IStuecklistenService, Api.Gt.Client.Services.Stammdaten.Stuecklisten.StuecklistenService>("gt_stuecklistenservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Representative client with the master-data pattern; its pipeline name
            // "gt_vertreterservice" keys the circuit breaker and rate limiter, so those limits are
            // counted for this client only.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Vertreter.IVertreterService, Api.Gt.Client.Services.Stammdaten.Vertreter.VertreterService>("gt_vertreterservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Last client of the uniform master-data block; the customer revenue registration that
            // follows switches to a fixed User-Agent.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Waehrungen.IWaehrungsService, Api.Gt.Client.Services.Stammdaten.Waehrungen.WaehrungsService>("gt_waehrungsservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Customer revenue client: fixed User-Agent with otherwise default settings, 5 minute
            // lifetime and standard resilience defaults.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Kundenumsatz.IKundenUmsatzService, Api.Gt.Client.Services.Stammdaten.Kundenumsatz.KundenUmsatzService>("gt_kundenumsatz_service", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Usystem client with AppName as User-Agent, 5 minute lifetime and defaults; the other
            // usystem registrations below vary this, with the document and revenue clients using
            // longer lifetimes and custom resilience.
            services.AddHttpClient<Api.Gt.Client.Services.Usysteme.IUsystemService, Api.Gt.Client.Services.Usysteme.UsystemService>("gt_usystemservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Text-module client for usystems, configured like the usystem client above it.
            services.AddHttpClient<Api.Gt.Client.Services.Usysteme.IUsystemTextbausteineService, Api.Gt.Client.Services.Usysteme.UsystemTextbausteineService>("gt_usystemtextbausteineservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Engraving price client; same pattern as the master-data clients despite being listed
            // among the usystem registrations.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.Gravurpreise.IGravurpreisService, Api.Gt.Client.Services.Stammdaten.Gravurpreise.GravurpreisService>("gt_gravurpreiseservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Usystem data client with the standard pattern; unlike the document and revenue
            // clients after it, it keeps the 5 minute lifetime and default resilience.
            services.AddHttpClient<Api.Gt.Client.Services.Usysteme.IUsystemDataService, Api.Gt.Client.Services.Usysteme.UsystemDataService>("gt_usystemdataservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();

            // Usystem document client: fixed User-Agent, a 10 minute pooled connection lifetime
            // (PoolConnectionLifetime * 2), and a resilience profile stretched for slow calls,
            // with long attempt and total timeouts and only one retry.
            services.AddHttpClient<Api.Gt.Client.Services.Usysteme.IUsystemDocumentService, Api.Gt.Client.Services.Usysteme.UsystemDocumentService>("gt_usystemdocumentservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                        // bearer token hanlder added
                        .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                        .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                        {
                            PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                        })
                        .AddStandardResilienceHandler(cfg =>
                        {
                            // One logical call, including its retry and waits, may take up to 5
                            // minutes; the standard handler's validation requires this total to
                            // exceed the attempt timeout, which 5 over 2 minutes satisfies.
                            cfg.TotalRequestTimeout = new Microsoft.Extensions.Http.Resilience.HttpTimeoutStrategyOptions { Timeout = TimeSpan.FromMinutes(5) };
                            // Each single attempt may run 2 minutes instead of the default 10
                            // seconds.
                            cfg.AttemptTimeout = new Microsoft.Extensions.Http.Resilience.HttpTimeoutStrategyOptions { Timeout = TimeSpan.FromMinutes(2) };
                            // The circuit breaker sampling window must be at least twice the
                            // attempt timeout, or the options fail validation when the pipeline is
                            // first built: 2 × 2 minutes = 4 minutes, so 5 minutes passes and the
                            // default 30 seconds would not. Failure ratios are then measured over
                            // 5 minutes.
                            cfg.CircuitBreaker.SamplingDuration = TimeSpan.FromMinutes(5);
                            // One retry only: at most two attempts of up to 2 minutes each plus a
                            // wait near 500 ms, about 4 minutes, which fits inside the 5 minute
                            // total.
                            cfg.Retry = new Microsoft.Extensions.Http.Resilience.HttpRetryStrategyOptions
                            {
                                UseJitter = true,
                                MaxRetryAttempts = 1,
                                BackoffType = Polly.DelayBackoffType.Exponential,
                                Delay = TimeSpan.FromMilliseconds(500),
                            };
                        }

                        );

            // Usystem revenue client: fixed User-Agent, 10 minute connection lifetime, and the
            // same 40 second, five-retry profile as the filter client.
            services.AddHttpClient<Api.Gt.Client.Services.Usysteme.IUsystemUmsatzService, Api.Gt.Client.Services.Usysteme.UsystemUmsatzService>("gt_usystemumsatzservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
            })
            .AddStandardResilienceHandler(cfg =>
            {
                // Total budget of 40 seconds per logical call with the default 10 second attempt
                // timeout, so at most four full-length attempts fit before the total limit cancels
                // the call.
                cfg.TotalRequestTimeout = new Microsoft.Extensions.Http.Resilience.HttpTimeoutStrategyOptions { Timeout = TimeSpan.FromSeconds(40) };
                // Five jittered exponential retries starting near 500 ms, waits centred near 0.5,
                // 1, 2, 4 and 8 seconds; this options object is separate from the identical ones
                // above, so editing it changes only this client.
                cfg.Retry = new Microsoft.Extensions.Http.Resilience.HttpRetryStrategyOptions
                {
                    UseJitter = true,
                    MaxRetryAttempts = 5,
                    BackoffType = Polly.DelayBackoffType.Exponential,
                    Delay = TimeSpan.FromMilliseconds(500),
                };
            }
            );

            // Data-protection client registered from the root services namespace, with AppName as
            // User-Agent, 5 minute lifetime and default resilience.
            services.AddHttpClient<Api.Gt.Client.Services.IDsgvoService, Api.Gt.Client.Services.DsgvoService>("gt_dsgvoservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                            // bearer token hanlder added
                            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                            {
                                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
                            })
                            .AddStandardResilienceHandler();

            // Modifier client with the AppName User-Agent, 5 minute lifetime and default
            // resilience; it is the last registration before the configurator group.
            services.AddHttpClient<Api.Gt.Client.Services.Modifikator.IModifikatorService, Api.Gt.Client.Services.Modifikator.ModifikatorService>("gt_modiservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", serviceOptions.AppName);

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            // bearer token hanlder added
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime)
            })
            .AddStandardResilienceHandler();


            #region Konfigurator


            // Start of the configurator clients: each uses a 10 minute pooled connection lifetime,
            // default resilience settings and a fixed User-Agent, Api.Gt.Client for all but the
            // statistics client at the end.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Calculation.ICalculationService, Api.Gt.Client.Services.Konfigurator.Calculation.CalculationService>("gt_konfi_calculation", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                    .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                    .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                    {
                        PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                    })
                    .AddStandardResilienceHandler();

            // Configurator customer client; it is the only registration here that checks
            // ServiceUrl for null before building the base address.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Kunden.IKundenService, Api.Gt.Client.Services.Konfigurator.Kunden.KundenService>("gt_konfi_kunden", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                if (serviceOptions.ServiceUrl != null)
                {
                    // The null check skips only null: an empty or relative ServiceUrl still throws
                    // UriFormatException here. With null, the client has no BaseAddress and any
                    // relative request URI fails with InvalidOperationException when sent, while
                    // every other registration throws ArgumentNullException when its client is
                    // created.
                    httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
                }
            })
                        .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                        .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                        {
                            PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                        })
                        .AddStandardResilienceHandler();

            // Sub-customer client with the configurator defaults; its resilience pipeline and
            // circuit breaker are separate from the customer client above despite the related
            // data.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.SubKunden.ISubKundenService, Api.Gt.Client.Services.Konfigurator.SubKunden.SubKundenService>("gt_konfi_subkunden", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                            {
                                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                            })
                            .AddStandardResilienceHandler();

            // Stone client in the configurator group; the stone price list client registered
            // earlier is a different interface with a 5 minute lifetime.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Steine.ISteinService, Api.Gt.Client.Services.Konfigurator.Steine.SteinService>("gt_konfi_steinservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                       .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                       .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                       {
                           PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                       })
                       .AddStandardResilienceHandler();

            // Configurator metal client; its interface lives in the configurator namespace, so it
            // does not collide with the master-data metal interface registered earlier under
            // "gt_metallservice".
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Metalle.IMetallService, Api.Gt.Client.Services.Konfigurator.Metalle.MetallService>("gt_konfi_metallservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                     .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                     .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                     {
                         PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                     })
                     .AddStandardResilienceHandler();

            // Technical info client with the configurator defaults: fixed User-Agent, 10 minute
            // lifetime and standard resilience.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.TechInfo.ITechInfoService, Api.Gt.Client.Services.Konfigurator.TechInfo.TechInfoService>("gt_konfi_techinfoservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                {
                    PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                })
                .AddStandardResilienceHandler();

            // Price info client with the configurator defaults; its HttpClient still carries the
            // global 30 second timeout from the ConfigureAll action.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.PreisInfo.IPreisInfoService, Api.Gt.Client.Services.Konfigurator.PreisInfo.PreisInfoService>("gt_konfi_preisinfoservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
            })
            .AddStandardResilienceHandler();

            // Surface client with the configurator defaults; each configurator client gets its own
            // SocketsHttpHandler per handler chain, so connections are not pooled across these
            // registrations.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Oberflaechen.IOberflaechenService, Api.Gt.Client.Services.Konfigurator.Oberflaechen.OberflaechenService>("gt_konfi_oberflaechenservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                {
                    PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                })
                .AddStandardResilienceHandler();

            // Client for the surface and profile-form exclusion list, configured like the other
            // configurator clients under its own long client name.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.OberflaecheProfilformBlacklist.IOberflaecheProfilformBlacklistService, Api.Gt.Client.Services.Konfigurator.OberflaecheProfilformBlacklist.OberflaecheProfilformBlacklistService>("gt_konfi_oberflaechenprofilformblacklistservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                                .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                                .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                                {
                                    PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                                })
                                .AddStandardResilienceHandler();

            // Notch client with the configurator defaults.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Kerben.IKerbenService, Api.Gt.Client.Services.Konfigurator.Kerben.KerbenService>("gt_konfi_kerbenservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                        .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                        .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                        {
                            PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                        })
                        .AddStandardResilienceHandler();

            // Profile-form client with the configurator defaults; default retries apply to all
            // HTTP methods here, writes included.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Profilformen.IProfilformService, Api.Gt.Client.Services.Konfigurator.Profilformen.ProfilformService>("gt_konfi_profilformservice", (serviceProvider, httpClient) =>
                        {
                            // user agent setting
                            httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                            // base address
                            httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
                        })
                        .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                        .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                        {
                            PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                        })
                        .AddStandardResilienceHandler();

            // Profile client with the configurator defaults, separate from the profile-form and
            // profile image clients.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Profile.IProfilService, Api.Gt.Client.Services.Konfigurator.Profile.ProfilService>("gt_konfi_profilservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                {
                    PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                })
                .AddStandardResilienceHandler();

            // Starry-sky client with the configurator defaults.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Sternenhimmel.ISternenhimmelService, Api.Gt.Client.Services.Konfigurator.Sternenhimmel.SternenhimmelService>("gt_konfi_sternenhimmelservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                        .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                        .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                        {
                            PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                        })
                        .AddStandardResilienceHandler();

            // Memoire client with the configurator defaults.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Memoires.IMemoireService, Api.Gt.Client.Services.Konfigurator.Memoires.MemoireService>("gt_konfi_memoireservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);

            })
                        .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                        .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                        {
                            PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                        })
                        .AddStandardResilienceHandler();

            // Setting client with the configurator defaults; the two exclusion-list clients that
            // follow are registered separately.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Fassungen.IFassungsService, Api.Gt.Client.Services.Konfigurator.Fassungen.FassungsService>("gt_konfi_fassungsservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);

            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
            })
            .AddStandardResilienceHandler();

            // Client for the setting and surface exclusion list, with the configurator defaults.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.FassungOberflaechenBlacklist.IFassungOberflaechenBlacklistService, Api.Gt.Client.Services.Konfigurator.FassungOberflaechenBlacklist.FassungOberflaechenBlacklistService>("gt_konfi_fassungoberflblacklistsservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);

            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
            })
            .AddStandardResilienceHandler();

            // Client for the setting and metal exclusion list; the client name contains a space,
            // which is allowed because it only serves as a lookup key for options and pipelines.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.FassungenMetallBlacklist.IFassungenMetallBlacklistService, Api.Gt.Client.Services.Konfigurator.FassungenMetallBlacklist.FassungenMetallBlacklistService>("gt_konfi_fassungen metalllblacklistsservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);

            })
                            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                            {
                                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                            })
                            .AddStandardResilienceHandler();


            // Order client with the configurator defaults; since retries stay enabled for unsafe
            // methods, a POST that times out after the server accepted it can be sent again.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Order.IOrderService, Api.Gt.Client.Services.Konfigurator.Order.OrderService>("gt_konfi_orderservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);

            })
                .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                {
                    PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                })
                .AddStandardResilienceHandler();

            // Offer client with the configurator defaults.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Offer.IOfferService, Api.Gt.Client.Services.Konfigurator.Offer.OfferService>("gt_konfi_offerservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);

            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
            })
            .AddStandardResilienceHandler();

            // Customer document client with the configurator defaults; unlike the usystem document
            // client it keeps the standard 10 second attempt and 30 second total timeouts.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.CustomerDoc.ICustomerDocumentService, Api.Gt.Client.Services.Konfigurator.CustomerDoc.CustomerDocumentService>("gt_konfi_customerdocumentservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
            })
            .AddStandardResilienceHandler();

            // Cache service client with the configurator defaults; it is an HTTP client like the
            // others and is independent of the in-memory distributed cache registered at the top.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Cache.ICacheService, Api.Gt.Client.Services.Konfigurator.Cache.CacheService>("gt_konfi_cacheservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
            })
            .AddStandardResilienceHandler();

            // Profile image client from the root services namespace, configured like the
            // configurator clients; its client name starts with "ag_" and stays unique all the
            // same.
            services.AddHttpClient<Api.Gt.Client.Services.IProfilImageService, Api.Gt.Client.Services.ProfilImageService>("ag_konfi_profilimageservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                        .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                        .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                        {
                            PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                        })
                        .AddStandardResilienceHandler();

            // Calculation data client from the master-data namespace but set up like the
            // configurator clients, with a fixed User-Agent and 10 minute lifetime.
            services.AddHttpClient<Api.Gt.Client.Services.Stammdaten.CalculationData.ICalculationDataService, Api.Gt.Client.Services.Stammdaten.CalculationData.CalculationDataService>("gt_calculation_dataservice", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Gt.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);
            })
                            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                            .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                            {
                                PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                            })
                            .AddStandardResilienceHandler();

            // Statistics client: 10 minute lifetime and default resilience like the rest of the
            // group, but it sends the User-Agent "Api.Ag.Client", unlike every other fixed value
            // in this method.
            services.AddHttpClient<Api.Gt.Client.Services.Konfigurator.Statistik.IStatistikService, Api.Gt.Client.Services.Konfigurator.Statistik.StatistikService>("gt_statistic_service", (serviceProvider, httpClient) =>
            {
                // user agent setting
                httpClient.DefaultRequestHeaders.Add("User-Agent", "Api.Ag.Client");

                // base address
                httpClient.BaseAddress = new Uri(serviceOptions.ServiceUrl);

            })
            .AddHttpMessageHandler<ApiGtAuthorizationMessageHandler>()
                  .ConfigurePrimaryHttpMessageHandler(() => new SocketsHttpHandler
                  {
                      PooledConnectionLifetime = TimeSpan.FromMinutes(PoolConnectionLifetime * 2)
                  })
                  .AddStandardResilienceHandler();

            #endregion



            // Returns the same collection that was passed in, so calls can be chained.
            return services;
        }

        /// <summary>
        /// Builds the two settings objects from configuration keys under "ApiGt" and delegates to
        /// the main overload. The indexer returns null for an absent key, which is passed on
        /// unchecked; with the environment variable provider, a key such as
        /// ApiGt:ServiceSettings:ServiceUrl is supplied as ApiGt__ServiceSettings__ServiceUrl.
        /// </summary>
        public static IServiceCollection RegisterGtApiClient(this IServiceCollection services, IConfiguration cfg)
        {
            // Values are read once here; later changes to configuration reach neither the token
            // client nor the HttpClients. A null TokenEndpoint only fails when the first token is
            // requested.
            AuthSettings authOptions = new AuthSettings
            {
                TokenEndpoint = cfg["ApiGt:AuthSettings:TokenEndpoint"],
                ClientId = cfg["ApiGt:AuthSettings:ClientId"],
                ClientSecret = cfg["ApiGt:AuthSettings:ClientSecret"],
                Scopes = cfg["ApiGt:AuthSettings:Scopes"],
            };

            // A null ServiceUrl makes every typed client except the configurator customer client
            // throw when it is resolved; a null AppName goes straight into the User-Agent header
            // of the clients that use it.
            ServiceSettings serviceOptions = new ServiceSettings
            {
                ServiceUrl = cfg["ApiGt:ServiceSettings:ServiceUrl"],
                AppName = cfg["ApiGt:ServiceSettings:AppName"],
            };
            // The returned collection is the same instance as services, so ignoring the return
            // value loses nothing.
            RegisterGtApiClient(services, serviceOptions, authOptions);
            // Returns the collection for chaining, as the main overload does.
            return services;
        }
    }
}
