// Stand-in for the maker's SERP framework: only what OrderService-Client uses.
using Microsoft.Extensions.Configuration;

namespace SERP.Framework.Configuration;

public static class ConfigurationExtensions
{
    // The section "key:T's type name", or null where there is none.
    public static T GetSetting<T>(this IConfiguration configuration, string key)
        => configuration.GetSection($"{key}:{typeof(T).Name}").Get<T>();
}
