// Stand-in for the ABP package Volo.Abp.Ddd.Domain, which no registry here serves.
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain;

/// <summary>
/// The domain module; loading it registers the stand-ins' services by ABP's conventional
/// registration.
/// </summary>
public class AbpDddDomainModule : AbpModule
{
}
