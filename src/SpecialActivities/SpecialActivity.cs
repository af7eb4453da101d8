/*
 * Models a tenant-scoped special activity with a code, name, optional compile time and remark. Its
 * attached files are kept as a list in the entity's extra properties rather than in columns. The
 * getter returns an empty list when nothing is stored, or the list set earlier on the same
 * instance. Otherwise it parses a stored JsonElement with ABP's IJsonSerializer, resolved from the
 * caller's service provider.
 */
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

namespace Zalvotia.Ics.SafetyActivities.SpecialActivities;

/// <summary>
/// 专项活动
/// </summary>
public class SpecialActivity : FullAuditedAggregateRoot<Guid>, IMultiTenant
{
    /// <summary>
    /// Null marks a host-owned activity for ABP's tenant filter.
    /// </summary>
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 活动编号
    /// </summary>
    [Required]
    [MaxLength(64)]
    public string No { get; set; }
    /// <summary>
    /// 活动名称
    /// </summary>
    [Required]
    [MaxLength(64)]
    public string Name { get; set; }
    /// <summary>
    /// 制定时间
    /// </summary>
    public DateTime? CompileTime { get; set; }
    /// <summary>
    /// 备注
    /// </summary>
    [MaxLength(256)]
    public string Remark { get; set; }
}

/// <summary>
/// 专项活动扩展方法
/// </summary>
public static class SpecialActivityExtensions
{

    #region 文件记录是由一个json文件，然后obj转换的对象‘
    /// <summary>
    /// Key callers pass as propertyName when storing or reading the activity's files.
    /// </summary>
    public const string FliesPropertyName = "Flies";
    #endregion

    #region 文件资料
    /// <summary>
    /// Any list previously held under propertyName is replaced.
    /// </summary>
    public static void SetFlieModels(this SpecialActivity entity, string propertyName, List<FileInfoModel> fileModels)
    {
        entity.SetProperty(propertyName, fileModels);
    }


    public static List<FileInfoModel> GetFileModels(this SpecialActivity entity, string propertyName, IServiceProvider serviceProvider)
    {
        // A missing key yields null, which becomes a new empty list that is not saved back.
        var value = entity.GetProperty(propertyName, default);
        if (value == null)
        {
            return new List<FileInfoModel>();
        }
        // A list set on this instance is cast straight back; any other non-JSON type throws
        // InvalidCastException.
        if (value.GetType() != typeof(JsonElement))
        {
            return (List<FileInfoModel>)value;
        }
        // Parses the element's raw JSON text with camel-case names; for example, [] gives an empty
        // list.
        return GetJsonSerializer(serviceProvider).Deserialize<List<FileInfoModel>>(value.ToString(), true);
    }
    #endregion
    private static IJsonSerializer GetJsonSerializer(IServiceProvider serviceProvider)
    {
        // Throws if IJsonSerializer is not registered; only the JSON branch reaches this.
        return serviceProvider.GetRequiredService<IJsonSerializer>();
    }
}
