/*
 * Models a safety technical disclosure tied to a disclosure category by DiscsCategoryId. The
 * extension methods keep participants and file lists in extra properties instead of columns.
 * Getters handle three cases: a missing key gives a new empty list, a list set on this instance is
 * returned directly, and a JsonElement from storage is rebuilt through ABP's IJsonSerializer.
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

namespace Zalvotia.Ics.SafetyActivities.TchDiscs;

/// <summary>
/// 安全技术交底
/// </summary>
public class TchDisc : FullAuditedAggregateRoot<Guid>, IMultiTenant
{
    /// <summary>
    /// Null marks a host-owned disclosure; ABP's tenant filter scopes queries by it.
    /// </summary>
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    [Required]
    [MaxLength(64)]
    public string Name { get; set; }
    /// <summary>
    /// 交底类型
    /// </summary>
    [Required]
    public Guid DiscsCategoryId { get; set; }
    /// <summary>
    /// 时间
    /// </summary>
    [Required]
    public DateTime Time { get; set; }
    /// <summary>
    /// 主持人
    /// </summary>
    [Required]
    [MaxLength(256)]
    public string Discer { get; set; }
    /// <summary>
    /// 地点
    /// </summary>
    [Required]
    [MaxLength(256)]
    public string Address { get; set; }
    /// <summary>
    /// 记录人
    /// </summary>
    [MaxLength(64)]
    public string Recorder { get; set; }
    /// <summary>
    /// 参与人员
    /// </summary>
    [MaxLength(int.MaxValue)]
    public string JoinUserIds { get; set; }
    /// <summary>
    /// 交底内容
    /// </summary>
    [MaxLength(1024)]
    public string Content { get; set; }
}
/// <summary>
/// 交底参与人员、文件扩展方法
/// </summary>
public static class TchDiscExtensions
{
    #region 参会人员是由一个json文件，然后obj转换的对象
    /// <summary>
    /// 参与人员
    /// </summary>
    private const string JoinUsersPropertyName = "JoinUsers";
    #endregion
    #region 文件记录是由一个json文件，然后obj转换的对象‘
    /// <summary>
    /// These keys are passed as propertyName to SetFlieModels and GetFileModels, separating
    /// document files from videos.
    /// </summary>
    public const string FliesPropertyName = "Flies";
    public const string VideosPropertyName = "Videos";
    #endregion

    #region CheckIns 签到记录是一个sign文件，然后将json字符串转换成一个对象
    /// <summary>
    /// Extra-property key reserved for disclosure check-in records.
    /// </summary>
    public const string CheckInsPropertyName = "CheckIns";
    #endregion

    #region 参与人员
    public static List<JoinUser> GetJoinUsers(this TchDisc entity,IServiceProvider serviceProvider)
    {
        // Returns null instead of throwing when no participants were stored.
        var value = entity.GetProperty(JoinUsersPropertyName, default);
        // The returned empty list is not attached to the entity; store it with SetJoinUsers to
        // keep changes.
        if (value == null)
        {
            return new List<JoinUser>();
        }
        // The cast only works for a List<JoinUser> set on this instance; other types throw
        // InvalidCastException.
        if (value.GetType() != typeof(JsonElement))
        {
            return (List<JoinUser>)value;
        }
        // Turns the element back into JSON text and parses it with camel-case names; for example,
        // an array of three objects yields three participants.
        return GetJsonSerializer(serviceProvider).Deserialize<List<JoinUser>>(value.ToString(), true);
    }

    public static void SetJoinUsers(this TchDisc entity, List<JoinUser> joinUsers)
    {
        // Overwrites any participant list already stored.
        entity.SetProperty(JoinUsersPropertyName, joinUsers);
    }
    #endregion

    #region 文件资料
    public static void SetFlieModels(this TchDisc entity,string propertyName, List<FileInfoModel> fileModels)
    {
        // Replaces the list under the chosen key, usually FliesPropertyName or VideosPropertyName.
        entity.SetProperty(propertyName, fileModels);
    }


    public static List<FileInfoModel> GetFileModels(this TchDisc entity, string propertyName,IServiceProvider serviceProvider)
    {
        // Reads the caller-chosen key, so each file category is retrieved independently.
        var value = entity.GetProperty(propertyName, default);
        if (value == null)
        {
            return new List<FileInfoModel>();
        }
        // The in-memory value is cast back; only a List<FileInfoModel> passes.
        if (value.GetType() != typeof(JsonElement))
        {
            return (List<FileInfoModel>)value;
        }
        // The JSON branch is the only one that needs the service provider.
        return GetJsonSerializer(serviceProvider).Deserialize<List<FileInfoModel>>(value.ToString(),true);
    }
    #endregion
    private static IJsonSerializer GetJsonSerializer(IServiceProvider serviceProvider)
    {
        // Throws when IJsonSerializer is missing from the container.
        return serviceProvider.GetRequiredService<IJsonSerializer>();
    }
}
