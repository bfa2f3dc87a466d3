// Stand-in for the SERP framework's configuration extensions: only the members that OrderService-Client uses.
using Microsoft.Extensions.Configuration;

namespace SERP.Framework.Configuration;

public static class ConfigurationExtensions
{
    /// <summary>
    /// Gets the settings of the section "key:T's type name", or null where there is none.
    /// </summary>
    public static T GetSetting<T>(this IConfiguration configuration, string key)
        => configuration.GetSection($"{key}:{typeof(T).Name}").Get<T>();
}
