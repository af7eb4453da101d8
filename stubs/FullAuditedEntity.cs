// Stand-in for the ABP package Volo.Abp.Ddd.Domain, which no registry here serves.
namespace Volo.Abp.Domain.Entities.Auditing;

/// <summary>
/// An entity with a key of type <typeparamref name="TKey"/>.
/// </summary>
public abstract class FullAuditedEntity<TKey>
{
}
