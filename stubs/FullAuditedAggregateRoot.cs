// Stand-in for the ABP package Volo.Abp.Ddd.Domain, which no registry here serves.
using Volo.Abp.Data;

namespace Volo.Abp.Domain.Entities.Auditing;

/// <summary>
/// An aggregate root that carries extra properties beside its own.
/// </summary>
public abstract class FullAuditedAggregateRoot<TKey> : FullAuditedEntity<TKey>, IHasExtraProperties
{
    /// <summary>
    /// The extra properties, which a host's database stores as JSON.
    /// </summary>
    public ExtraPropertyDictionary ExtraProperties { get; } = new ExtraPropertyDictionary();
}
