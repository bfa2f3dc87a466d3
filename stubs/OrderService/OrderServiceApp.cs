// Stand-in for the order service: keeps each application's order groups in memory
// and serves only the calls that OrderService-Client makes.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using SERP.Framework.ApiUtils.Responses;
using SERP.OrderService.Business;

namespace SERP.OrderService.Stub;

public static class OrderServiceApp
{
    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var groups = new Dictionary<string, List<OrderGroup>>();
        List<OrderGroup> GroupsOf(HttpRequest request)
        {
            var applicationId = request.Headers["X-ApplicationId"].ToString();
            if (!groups.TryGetValue(applicationId, out var list))
            {
                groups[applicationId] = list = new List<OrderGroup>();
            }
            return list;
        }

        app.Use(async (context, next) =>
        {
            if (!context.Request.Headers.ContainsKey("Authorization"))
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            await next();
        });
        app.MapPost("/v1/orders/billing", (HttpRequest request, List<OrderGroup> model) =>
        {
            lock (groups) GroupsOf(request).AddRange(model);
            return new ResponseList<OrderGroup> { Data = model };
        });
        app.MapGet("/v1/orders/billing", (HttpRequest request, DateTime orderDate) =>
        {
            lock (groups) return new ResponseList<OrderGroup> { Data = GroupsOf(request).Where(g => g.OrderDate.Date == orderDate.Date).ToList() };
        });
        app.MapDelete("/v1/orders/billing", (HttpRequest request, DateTime orderDate) =>
        {
            lock (groups)
            {
                var list = GroupsOf(request);
                var removed = list.Where(g => g.OrderDate.Date == orderDate.Date).ToList();
                list.RemoveAll(removed.Contains);
                return new ResponseList<OrderGroup> { Data = removed };
            }
        });
        return app;
    }
}
