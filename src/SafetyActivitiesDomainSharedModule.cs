using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SafetyActivities;

/// <summary>
/// The shared module that <see cref="SafetyActivitiesDomainModule"/> depends on.
/// </summary>
public class SafetyActivitiesDomainSharedModule : AbpModule
{
}
