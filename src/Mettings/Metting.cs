/*
 * Models a safety meeting record linked to a meeting category by id. The extension methods hold
 * its attendee list and file lists in the entity's extra properties rather than in table columns.
 * Setters put a list under a key. Getters return an empty list for a missing key, or the list
 * itself if it was set on this instance. A JsonElement is parsed with ABP's IJsonSerializer, taken
 * from the given service provider.
 */
using Zalvotia.Ics.SafetyActivities.Common;
using Zalvotia.Ics.SafetyActivities.FileManage;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.Json;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SafetyActivities.Mettings;

/// <summary>
/// 安全例会
/// </summary>
public class Metting : FullAuditedAggregateRoot<Guid>, IMultiTenant
{
    /// <summary>
    /// Null marks a host-owned meeting; ABP's tenant filter uses this value to scope queries.
    /// </summary>
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 例会类型
    /// </summary>
    [Required]
    public Guid MettingCategoryId { get; set; }
    /// <summary>
    /// 会议名称
    /// </summary>
    [Required]
    [MaxLength(64)]
    public string Name { get; set; }
    /// <summary>
    /// 组织部门
    /// </summary>
    [Required]
    [MaxLength(64)]
    public string Department { get; set; }
    /// <summary>
    /// 会议时间
    /// </summary>
    [Required]
    public DateTime Time { get; set; }
    /// <summary>
    /// 地点
    /// </summary>
    [Required]
    [MaxLength(256)]
    public string Address { get; set; }
    /// <summary>
    /// 主持人
    /// </summary>
    [Required]
    [MaxLength(256)]
    public string Hosts { get; set; }
    /// <summary>
    /// 记录人
    /// </summary>
    [MaxLength(64)]
    public string Recorder { get; set; }
    /// <summary>
    /// 会议内容
    /// </summary>
    [MaxLength(1024)]
    public string Content { get; set; }

    /// <summary>
    /// 参与会议人员
    /// </summary>
    [MaxLength(int.MaxValue)]
    public string JoinUserIds { get; set; }
}

/// <summary>
/// 安全例会扩展方法
/// </summary>
public static class MettingExtensions
{
    #region 参会人员是由一个json文件，然后obj转换的对象
    /// <summary>
    /// 参会人员
    /// </summary>
    private const string JoinUsersPropertyName = "JoinUsers";
    #endregion
    #region 文件记录是由一个json文件，然后obj转换的对象‘
    /// <summary>
    /// These keys are the propertyName values for SetFlieModels and GetFileModels, keeping meeting
    /// documents and videos under separate entries.
    /// </summary>
    public const string FliesPropertyName = "Flies";
    public const string VideosPropertyName = "Videos";
    #endregion

    #region CheckIns 签到记录是一个sign文件，然后将json字符串转换成一个对象
    /// <summary>
    /// Extra-property key reserved for meeting check-in records.
    /// </summary>
    public const string CheckInsPropertyName = "CheckIns";
    #endregion

    #region 参与人员
    public static List<JoinUser> GetJoinUsers(this Metting entity, IServiceProvider serviceProvider)
    {
        // Yields null rather than throwing when no attendees have been stored.
        var value = entity.GetProperty(JoinUsersPropertyName, default);
        // The new list is detached from the entity, so changes to it are lost unless passed to
        // SetJoinUsers.
        if (value == null)
        {
            return new List<JoinUser>();
        }
        // The in-memory case: the stored list is cast back directly. A value of any other type
        // would throw InvalidCastException here.
        if (value.GetType() != typeof(JsonElement))
        {
            return (List<JoinUser>)value;
        }
        // This is the path after loading from storage. The element's raw JSON text is deserialized
        // with camel-case names; for example, an array of two objects gives a list of two
        // attendees.
        return GetJsonSerializer(serviceProvider).Deserialize<List<JoinUser>>(value.ToString(), true);
    }

    public static void SetJoinUsers(this Metting entity, List<JoinUser> joinUsers)
    {
        entity.SetProperty(JoinUsersPropertyName, joinUsers);
    }
    #endregion

    #region 文件资料
    /// <summary>
    /// Replaces whatever list is already stored under the given key.
    /// </summary>
    public static void SetFlieModels(this Metting entity, string propertyName, List<FileInfoModel> fileModels)
    {
        entity.SetProperty(propertyName, fileModels);
    }


    public static List<FileInfoModel> GetFileModels(this Metting entity, string propertyName, IServiceProvider serviceProvider)
    {
        // Same lookup as GetJoinUsers, but the key comes from the caller, so Flies and Videos are
        // read independently.
        var value = entity.GetProperty(propertyName, default);
        if (value == null)
        {
            return new List<FileInfoModel>();
        }
        // The cast succeeds only if a List<FileInfoModel> was stored under this key.
        if (value.GetType() != typeof(JsonElement))
        {
            return (List<FileInfoModel>)value;
        }
        // Parses the stored JSON text with camel-case naming into file models.
        return GetJsonSerializer(serviceProvider).Deserialize<List<FileInfoModel>>(value.ToString(), true);
    }
    #endregion
    private static IJsonSerializer GetJsonSerializer(IServiceProvider serviceProvider)
    {
        // GetRequiredService throws when no IJsonSerializer is registered, so callers on the JSON
        // path need a configured container.
        return serviceProvider.GetRequiredService<IJsonSerializer>();
    }
}
