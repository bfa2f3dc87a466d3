using SERP.Framework.ApiUtils.Responses;
using SERP.OrderService.Business;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SERP.OrderService.Client;

/// <summary>
/// Every call takes an application id, which selects per-application settings and is sent as the
/// X-ApplicationId header.
/// </summary>
public interface IOrderServiceClient
{
    /// <summary>
    /// Path prefix shared by all calls; the client appends "/billing" and joins it to the
    /// configured service base URL.
    /// </summary>
    public const string baseUrl = "/v1/orders";

    /// <summary>
    /// Creates the orders asynchronous.
    /// </summary>
    /// <param name="applicaionId">The applicaion identifier.</param>
    /// <param name="model">The model.</param>
    /// <returns></returns>
    Task<ResponseList<OrderGroup>> CreateOrdersAsync(Guid applicaionId, List<OrderGroup> model);

    /// <summary>
    /// Deletes the orders asynchronous.
    /// </summary>
    /// <param name="applicaionId">The applicaion identifier.</param>
    /// <param name="orderDate">The order date.</param>
    /// <returns></returns>
    Task<ResponseList<OrderGroup>> DeleteOrdersAsync(Guid applicaionId, DateTime orderDate);

    /// <summary>
    /// Gets the orders asynchronous.
    /// </summary>
    /// <param name="applicaionId">The applicaion identifier.</param>
    /// <param name="orderDate">The order date.</param>
    /// <returns></returns>
    Task<ResponseList<OrderGroup>> GetOrdersAsync(Guid applicaionId, DateTime orderDate);
}
