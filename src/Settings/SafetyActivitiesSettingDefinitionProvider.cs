/*
 * Setting definition provider whose Define adds no settings for this module.
 */
using Volo.Abp.Settings;

namespace Zalvotia.Ics.SafetyActivities.Settings;

public class SafetyActivitiesSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}
