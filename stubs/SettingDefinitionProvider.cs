// Stand-in for the ABP package Volo.Abp.Settings, which no registry here serves.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Settings;

/// <summary>
/// Defines a module's settings; registered as a transient service.
/// </summary>
public abstract class SettingDefinitionProvider : ITransientDependency
{
    /// <summary>
    /// Adds this provider's settings to <paramref name="context"/>.
    /// </summary>
    public abstract void Define(ISettingDefinitionContext context);
}
