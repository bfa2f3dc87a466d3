/*
 * A group's id and order date, sent and returned through the order service client.
 */
using System;

namespace SERP.OrderService.Business;

public class OrderGroup
{
    public Guid Id { get; set; }
    public DateTime OrderDate { get; set; }
}
