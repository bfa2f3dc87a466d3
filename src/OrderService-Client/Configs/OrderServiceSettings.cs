/*
 * Carries the order service client's settings, adding nothing to BaseServiceSettings.
 */
using SERP.Framework.ServiceClient.Configs;

namespace SERP.OrderService.Client.Configs;

public class OrderServiceSettings : BaseServiceSettings
{
}
