/*
 * Tenant-scoped, soft-deletable lookup entity for disclosure categories. Each one needs a name of
 * at most 500 characters and a code of at most 64.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SafetyActivities.BaseInfo;

/// <summary>
/// 交底类型
/// </summary>
public class DiscsCategory : FullAuditedEntity<Guid>, IMultiTenant
{
    /// <summary>
    /// Null means the row belongs to the host rather than to a tenant.
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 交底类型
    /// </summary>
    [Required]
    [MaxLength(500)]
    public string Name { get; set; }

    /// <summary>
    /// 编号
    /// </summary>
    [Required]
    [MaxLength(64)]
    public string No { get; set; }

}
