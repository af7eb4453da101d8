// Stand-in for the ABP package Volo.Abp.ObjectExtending, which no registry here serves.
namespace Volo.Abp.Data;

/// <summary>
/// Reads and writes extra properties by name.
/// </summary>
public static class HasExtraPropertiesExtensions
{
    /// <summary>
    /// The value stored under <paramref name="name"/>, else <paramref name="defaultValue"/>.
    /// </summary>
    public static object GetProperty(this IHasExtraProperties source, string name, object defaultValue = null)
    {
        return source.ExtraProperties.TryGetValue(name, out var value) ? value : defaultValue;
    }

    /// <summary>
    /// Stores <paramref name="value"/> under <paramref name="name"/>.
    /// </summary>
    public static void SetProperty(this IHasExtraProperties source, string name, object value)
    {
        source.ExtraProperties[name] = value;
    }
}
