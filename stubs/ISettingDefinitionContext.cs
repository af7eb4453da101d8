// Stand-in for the ABP package Volo.Abp.Settings, which no registry here serves.
namespace Volo.Abp.Settings;

/// <summary>
/// What setting definition providers add their settings to.
/// </summary>
public interface ISettingDefinitionContext
{
}
