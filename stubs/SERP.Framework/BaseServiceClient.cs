// Stand-in for the SERP framework's BaseServiceClient: only the members that OrderService-Client uses.
using System.Net.Http;
using SERP.Framework.ServiceClient.Configs;

namespace SERP.Framework.ServiceClient;

public abstract class BaseServiceClient
{
    protected BaseServiceClient(BaseServiceSettings settings)
    {
    }

    protected HttpClient Client { get; } = new HttpClient();
}
