// Stand-in for the maker's SERP framework: only what OrderService-Client uses.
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
