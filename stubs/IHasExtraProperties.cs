// Stand-in for the ABP package Volo.Abp.ObjectExtending, which no registry here serves.
namespace Volo.Abp.Data;

/// <summary>
/// An object that carries extra properties.
/// </summary>
public interface IHasExtraProperties
{
    /// <summary>
    /// The extra properties by name.
    /// </summary>
    ExtraPropertyDictionary ExtraProperties { get; }
}
