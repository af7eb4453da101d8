// Stand-in for the ABP package Volo.Abp.Json.SystemTextJson, which no registry here serves.
using System.Text.Json;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Json;

/// <summary>
/// The registered <see cref="IJsonSerializer"/>, handing on to System.Text.Json.
/// </summary>
public class SystemTextJsonSerializer : IJsonSerializer, ITransientDependency
{
    /// <summary>
    /// With <paramref name="camelCase"/> names are camelCase and matched regardless of case;
    /// otherwise System.Text.Json's defaults apply.
    /// </summary>
    public T Deserialize<T>(string jsonString, bool camelCase = true)
    {
        return JsonSerializer.Deserialize<T>(jsonString, camelCase ? JsonSerializerOptions.Web : JsonSerializerOptions.Default);
    }
}
