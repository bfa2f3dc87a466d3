/*
 * Runs the stub order service on a local port and drives the client against it through dependency
 * injection. xUnit makes a new instance for each test, so each test gets its own service with an
 * empty store. The tests cover creating, getting and deleting one date's groups, which settings
 * take precedence, keeping applications apart, and which credentials get a response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SERP.Framework.ApiUtils.Responses;
using SERP.OrderService.Business;
using SERP.OrderService.Stub;
using Xunit;

namespace SERP.OrderService.Client.Tests;

public sealed class OrderServiceClientTests : IAsyncLifetime
{
    private static readonly DateTime Day = new DateTime(2026, 12, 1);
    /// <summary>
    /// Port 0 lets the system pick a free port; Client reads the bound address from _service.Urls,
    /// so call it only after InitializeAsync has run.
    /// </summary>
    private readonly WebApplication _service = OrderServiceApp.Build(new[] { "--urls", "http://127.0.0.1:0" });

    public Task InitializeAsync() => _service.StartAsync();

    public async Task DisposeAsync() => await _service.DisposeAsync();

    /// <summary>
    /// The default entries get the base URL plus defaultPath and the named credential; the entries
    /// prefixed with the application id get the bare URL and an API key.
    /// </summary>
    private IOrderServiceClient Client(string credential = "APIKey", string defaultPath = "", Guid application = default)
    {
        var url = _service.Urls.First();
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["OrderServiceSettings:ServiceBaseUrl"] = url + defaultPath,
            ["OrderServiceSettings:" + credential] = "key",
            [application + ":OrderServiceSettings:ServiceBaseUrl"] = url,
            [application + ":OrderServiceSettings:APIKey"] = "key",
        }).Build();
        var services = new ServiceCollection().AddSingleton<IConfiguration>(configuration);
        return services.RegisterOrderServiceClientComponents(configuration).BuildServiceProvider().GetRequiredService<IOrderServiceClient>();
    }

    private static OrderGroup Group(DateTime orderDate) => new OrderGroup { Id = Guid.NewGuid(), OrderDate = orderDate };

    private static IEnumerable<Guid> Ids(ResponseList<OrderGroup> response) => response.Data.Select(g => g.Id);

    [Fact]
    public async Task CreatesGetsAndDeletesTheOrderGroupsOfADate()
    {
        var client = Client();
        var application = Guid.NewGuid();
        var groups = new List<OrderGroup> { Group(Day), Group(Day.AddDays(1)), Group(Day) };
        Assert.Equal(groups.Select(g => g.Id), Ids(await client.CreateOrdersAsync(application, groups)));
        // Groups 0 and 2 fall on Day; Assert.Equal compares the sequences in order, so they must
        // come back in creation order.
        var ofDay = new[] { groups[0].Id, groups[2].Id };
        Assert.Equal(ofDay, Ids(await client.GetOrdersAsync(application, Day)));
        Assert.Equal(ofDay, Ids(await client.DeleteOrdersAsync(application, Day)));
        Assert.Empty((await client.GetOrdersAsync(application, Day)).Data);
        Assert.Equal(new[] { groups[1].Id }, Ids(await client.GetOrdersAsync(application, Day.AddDays(1))));
    }

    [Fact]
    public async Task AnApplicationsOwnSettingsComeBeforeTheDefaults()
    {
        var application = Guid.NewGuid();
        // The defaults point under /elsewhere, where the stub maps no route, so only this
        // application's own settings reach a handler.
        var client = Client(defaultPath: "/elsewhere", application: application);
        Assert.NotNull(await client.GetOrdersAsync(application, Day));
        // Any other application falls back to the defaults, and the test expects null.
        Assert.Null(await client.GetOrdersAsync(Guid.NewGuid(), Day));
    }

    [Fact]
    public async Task AnApplicationDoesNotSeeAnothersOrderGroups()
    {
        var client = Client();
        await client.CreateOrdersAsync(Guid.NewGuid(), new List<OrderGroup> { Group(Day) });
        // The stub filters by the X-ApplicationId header, so a second id sees nothing.
        Assert.Empty((await client.GetOrdersAsync(Guid.NewGuid(), Day)).Data);
    }

    [Fact]
    public async Task APublicKeyIsLetInAndNoKeyIsRefused()
    {
        // A public key alone must get past the stub's check for an Authorization header; with the
        // setting None the test expects the request to be refused and the result to be null.
        Assert.NotNull(await Client("PublicKey").GetOrdersAsync(Guid.NewGuid(), Day));
        Assert.Null(await Client("None").GetOrdersAsync(Guid.NewGuid(), Day));
    }
}
