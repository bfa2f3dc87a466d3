/*
 * Registers the order service client: binds the OrderServiceSettings configuration section, shares
 * that one instance as a singleton, and maps IOrderServiceClient to OrderServiceClient.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SERP.OrderService.Client.Configs;

namespace SERP.OrderService.Client;

public static class OrderServiceCollectionExtensions
{
    public static IServiceCollection RegisterOrderServiceClientComponents(this IServiceCollection services, IConfiguration configuration)
    {
        var orderServiceSettings = configuration.GetSection("OrderServiceSettings").Get<OrderServiceSettings>();
        services.AddSingleton(typeof(OrderServiceSettings), orderServiceSettings);
        // Scoped, so each scope gets its own client, all reading the same settings instance.
        services.AddScoped<IOrderServiceClient, OrderServiceClient>();
        return services;
    }
}
