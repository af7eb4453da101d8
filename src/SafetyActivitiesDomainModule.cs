/*
 * Declares the database naming values for this module and the ABP domain module, which depends on
 * the DDD domain module and the shared module.
 */
using Zalvotia.Ics.SafetyActivities.Settings;
using Volo.Abp.Domain;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Settings;

namespace Zalvotia.Ics.SafetyActivities;

public static class SafetyActivitiesDbProperties
{
    /// <summary>
    /// Name looked up for this module's connection string.
    /// </summary>
    public const string ConnectionStringName = "SafetyActivities";
    /// <summary>
    /// Settable at startup to change the table prefix; the schema is null unless set.
    /// </summary>
    public static string DbTablePrefix { get; set; } = "SafetyActivities";
    public static string? DbSchema { get; set; } = null;
}
[DependsOn(typeof(AbpDddDomainModule),typeof(SafetyActivitiesDomainSharedModule))]
public class SafetyActivitiesDomainModule : AbpModule
{
    
}
