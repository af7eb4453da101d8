// Stand-in for the ABP package Volo.Abp.MultiTenancy, which no registry here serves.
using System;

namespace Volo.Abp.MultiTenancy;

/// <summary>
/// An object that belongs to a tenant.
/// </summary>
public interface IMultiTenant
{
    /// <summary>
    /// The tenant's id, or null for the host.
    /// </summary>
    Guid? TenantId { get; }
}
