// Stand-in for the SERP framework's BaseServiceSettings: only the members that OrderService-Client uses.
namespace SERP.Framework.ServiceClient.Configs;

public class BaseServiceSettings
{
    public string ServiceBaseUrl { get; set; }
    public string APIKey { get; set; }
    public string BasicAuthKey { get; set; }
    public string PublicKey { get; set; }
}
