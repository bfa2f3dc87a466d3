// A caller of the library, set up as an ASP.NET service using it would be.
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using SERP.OrderService.Business;
using SERP.OrderService.Client;

// Builds the client the way a service would: reads appsettings.json, registers the configuration
// and the client components, and resolves IOrderServiceClient. It then files two order groups for
// a new application id under today's date, and prints as JSON that date's groups as returned by
// the get call and then by the delete call.
var configuration = new ConfigurationBuilder().AddJsonFile("appsettings.json").Build();
var services = new ServiceCollection().AddSingleton<IConfiguration>(configuration);
var client = services.RegisterOrderServiceClientComponents(configuration).BuildServiceProvider().GetRequiredService<IOrderServiceClient>();

var applicationId = Guid.NewGuid();
var orderDate = DateTime.Today;
await client.CreateOrdersAsync(applicationId, new List<OrderGroup> { new() { Id = Guid.NewGuid(), OrderDate = orderDate }, new() { Id = Guid.NewGuid(), OrderDate = orderDate } });
Console.WriteLine("Get: " + JsonConvert.SerializeObject(await client.GetOrdersAsync(applicationId, orderDate)));
Console.WriteLine("Delete: " + JsonConvert.SerializeObject(await client.DeleteOrdersAsync(applicationId, orderDate)));
