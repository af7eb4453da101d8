/*
 * Models a team training record that names its team and leader and tracks whether training took
 * place. The extension methods keep participants and file lists in extra properties. Unlike the
 * other activity types, JSON values are parsed with System.Text.Json's static JsonSerializer and
 * default options, so no service provider is needed and property names match case-sensitively as
 * declared in C#.
 */
using Zalvotia.Ics.SafetyActivities.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SafetyActivities.TeamTrainings;

/// <summary>
/// 班组培训
/// </summary>
public class TeamTraining : FullAuditedAggregateRoot<Guid>, IMultiTenant
{
    /// <summary>
    /// Null marks a host-owned record for ABP's tenant filter.
    /// </summary>
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    [Required]
    [MaxLength(64)]
    public string Name { get; set; }
    /// <summary>
    /// 班组Id
    /// </summary>
    public Guid? TeamId { get; set; }
    /// <summary>
    /// 班组名称
    /// </summary>
    [Required]
    [MaxLength(500)]
    public string TeamName { get; set; }
    /// <summary>
    /// 领导Id
    /// </summary>
    public Guid? LeadId { get; set; }
    /// <summary>
    /// 领导
    /// </summary>
    public string LeadName { get; set;}
    /// <summary>
    /// 时间
    /// </summary>
    public DateTime Time { get; set; }
    /// <summary>
    /// 培训时间
    /// </summary>
    public string TrainingTime { get; set; }
    /// <summary>
    /// 创建人
    /// </summary>
    public string Creater { get; set; }

    /// <summary>
    /// No length attribute is declared here, so no MaxLength limit applies to this field.
    /// </summary>
    public string JoinUserIds { get; set; }
    /// <summary>
    /// 是否参加培训
    /// </summary>
    public bool IsTraining { get; set; }
}
 
public static class TeamTrainingExtensions
{
    private const string JoinUsersPropertyName = "JoinUsers";
    /// <summary>
    /// Key callers pass as propertyName to store or read the training's video list.
    /// </summary>
    public const string  VideosPropertyName = "Videos";
    public static List<JoinUser> GetJoinUsers(this TeamTraining entity)
    {
        // A missing key gives null, and the next check turns it into a new empty list that is not
        // saved.
        var value = entity.GetProperty(JoinUsersPropertyName, default);
        if (value == null)
        {
            return new List<JoinUser>();
        }
        // A list set on this instance is cast back directly; other non-JSON types throw
        // InvalidCastException.
        if (value.GetType()!=typeof(JsonElement))
        {
            return (List<JoinUser>)value;
        }
        // Default options are case-sensitive, so stored keys must match JoinUser's property names
        // as written.
        return System.Text.Json.JsonSerializer.Deserialize<List<JoinUser>>(value.ToString());
    }

    public static void SetJoinUsers(this TeamTraining entity,List<JoinUser> joinUsers)
    {
        entity.SetProperty(JoinUsersPropertyName, joinUsers);
    }

    /// <summary>
    /// Any list already stored under propertyName is replaced.
    /// </summary>
    public static void SetFlieModels(this TeamTraining entity, string propertyName, List<FileManage.FileInfoModel> fileModels)
    {
        entity.SetProperty(propertyName, fileModels);
    }
    public static List<FileManage.FileInfoModel> GetFileModels(this TeamTraining entity, string propertyName)
    {
        // Same three-way read as GetJoinUsers, keyed by the caller's name.
        var value = entity.GetProperty(propertyName, default);
        if (value == null)
        {
            return new List<FileManage.FileInfoModel>();
        }
        if (value.GetType() != typeof(JsonElement))
        {
            return (List<FileManage.FileInfoModel>)value;
        }
        // Parses the element's raw JSON text with default options; for example, [] becomes an
        // empty list.
        return System.Text.Json.JsonSerializer.Deserialize<List<FileManage.FileInfoModel>>(value.ToString());
    }
}
