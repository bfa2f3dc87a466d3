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
        var kept = new List<(string ApplicationId, OrderGroup Group)>();
        List<OrderGroup> Find(HttpRequest request, DateTime orderDate) => kept
            .Where(k => k.ApplicationId == request.Headers["X-ApplicationId"] && k.Group.OrderDate.Date == orderDate.Date).Select(k => k.Group).ToList();

        app.Use(async (context, next) =>
        {
            if (context.Request.Headers.ContainsKey("Authorization")) await next();
            else context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        });
        app.MapPost("/v1/orders/billing", (HttpRequest request, List<OrderGroup> model) =>
        {
            lock (kept) kept.AddRange(model.Select(g => (request.Headers["X-ApplicationId"].ToString(), g)));
            return new ResponseList<OrderGroup> { Data = model };
        });
        app.MapGet("/v1/orders/billing", (HttpRequest request, DateTime orderDate) =>
        {
            lock (kept) return new ResponseList<OrderGroup> { Data = Find(request, orderDate) };
        });
        app.MapDelete("/v1/orders/billing", (HttpRequest request, DateTime orderDate) =>
        {
            lock (kept)
            {
                var found = Find(request, orderDate);
                kept.RemoveAll(k => found.Contains(k.Group));
                return new ResponseList<OrderGroup> { Data = found };
            }
        });
        return app;
    }
}
