// Stand-in for the ABP package Volo.Abp.Json.Abstractions, which no registry here serves.
namespace Volo.Abp.Json;

/// <summary>
/// Reads objects from JSON.
/// </summary>
public interface IJsonSerializer
{
    /// <summary>
    /// Reads a <typeparamref name="T"/> from <paramref name="jsonString"/>; with
    /// <paramref name="camelCase"/> it reads web-style JSON.
    /// </summary>
    T Deserialize<T>(string jsonString, bool camelCase = true);
}
