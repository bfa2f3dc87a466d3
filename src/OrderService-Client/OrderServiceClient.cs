using SERP.Framework.ApiUtils.Responses;
using SERP.Framework.Configuration;
using SERP.Framework.ServiceClient;
using SERP.OrderService.Business;
using SERP.OrderService.Client.Configs;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SERP.OrderService.Client;

public sealed class OrderServiceClient : BaseServiceClient, IOrderServiceClient
{
    private readonly Microsoft.Extensions.Configuration.IConfiguration _configuration;
    private readonly OrderServiceSettings _settings;

    public OrderServiceClient(Microsoft.Extensions.Configuration.IConfiguration configuration, OrderServiceSettings settings)
        : base(settings)
    {
        _configuration = configuration;
        _settings = settings;
    }

    /// <summary>
    /// Settings stored under the application id take precedence; when none exist, the injected
    /// default settings are used.
    /// </summary>
    private OrderServiceSettings GetOrderServiceSettings(Guid applicationId)
    {
        var applicationSetting = _configuration.GetSetting<OrderServiceSettings>(applicationId.ToString());
        if (applicationSetting == null)
        {
            return _settings;
        }
        return applicationSetting;
    }

    private string BuildUrl(Guid applicationId, string url)
    {
        var applicationSetting = GetOrderServiceSettings(applicationId);
        // Plain concatenation with no separator; since the path starts with "/", a base URL ending
        // in "/" yields "//v1/orders".
        return applicationSetting.ServiceBaseUrl + url;
    }

    private void BuildHttpClient(Guid applicationId)
    {
        var applicationSetting = GetOrderServiceSettings(applicationId);
        // Default headers accumulate on the shared Client, so each value is removed before it is
        // added again.
        Client.DefaultRequestHeaders.Remove("X-ApplicationId");
        Client.DefaultRequestHeaders.Add("X-ApplicationId", applicationId.ToString());
        // Authorization is reset only when a base URL is configured; otherwise the previous call's
        // header stays.
        if (applicationSetting != null && !string.IsNullOrEmpty(applicationSetting.ServiceBaseUrl))
        {
            Client.DefaultRequestHeaders.Remove("Authorization");
            // Precedence is APIKey, then BasicAuthKey, then PublicKey; only PublicKey gets a
            // "Bearer " prefix and an extra header.
            if (!string.IsNullOrEmpty(applicationSetting.APIKey))
            {
                Client.DefaultRequestHeaders.Add("Authorization", applicationSetting.APIKey);
            }
            else if (!string.IsNullOrEmpty(applicationSetting.BasicAuthKey))
            {
                Client.DefaultRequestHeaders.Add("Authorization", applicationSetting.BasicAuthKey);
            }
            else if (!string.IsNullOrEmpty(applicationSetting.PublicKey))
            {
                Client.DefaultRequestHeaders.Remove("X-PublicKey");
                Client.DefaultRequestHeaders.Add("X-PublicKey", applicationSetting.PublicKey);
                Client.DefaultRequestHeaders.Add("Authorization", "Bearer " + applicationSetting.PublicKey);
            }
        }
    }

    public async Task<ResponseList<OrderGroup>> CreateOrdersAsync(Guid applicaionId, List<OrderGroup> model)
    {
        var url = BuildUrl(applicaionId, IOrderServiceClient.baseUrl + "/billing");
        BuildHttpClient(applicaionId);
        var httpContent = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
        var response = await Client.PostAsync(url, httpContent);
        // The body is parsed whatever the status code; an empty body gives null and a non-JSON
        // body throws.
        var serviceStatus = JsonConvert.DeserializeObject<ResponseList<OrderGroup>>(await response.Content.ReadAsStringAsync());
        return serviceStatus;
    }

    public async Task<ResponseList<OrderGroup>> DeleteOrdersAsync(Guid applicaionId, DateTime orderDate)
    {

        // Only the date is sent, as yyyy-MM-dd; any time of day is dropped.
        var url = BuildUrl(applicaionId, $"{IOrderServiceClient.baseUrl}/billing?orderDate={orderDate:yyyy-MM-dd}");
        BuildHttpClient(applicaionId);

        var response = await Client.DeleteAsync(url);
        var serviceStatus = JsonConvert.DeserializeObject<ResponseList<OrderGroup>>(await response.Content.ReadAsStringAsync());
        return serviceStatus;
    }

    public async Task<ResponseList<OrderGroup>> GetOrdersAsync(Guid applicaionId, DateTime orderDate)
    {
        var url = BuildUrl(applicaionId, $"{IOrderServiceClient.baseUrl}/billing?orderDate={orderDate:yyyy-MM-dd}");
        BuildHttpClient(applicaionId);

        var response = await Client.GetAsync(url);
        var serviceStatus = JsonConvert.DeserializeObject<ResponseList<OrderGroup>>(await response.Content.ReadAsStringAsync());
        return serviceStatus;
    }
}
