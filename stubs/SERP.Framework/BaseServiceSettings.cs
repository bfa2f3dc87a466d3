// Stand-in for the maker's SERP framework: only what OrderService-Client uses.
namespace SERP.Framework.ServiceClient.Configs;

public class BaseServiceSettings
{
    public string ServiceBaseUrl { get; set; }
    public string APIKey { get; set; }
    public string BasicAuthKey { get; set; }
    public string PublicKey { get; set; }
}
