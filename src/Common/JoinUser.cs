using System;

namespace Zalvotia.Ics.SafetyActivities.Common;

/// <summary>
/// 参与人员
/// </summary>
public class JoinUser
{
    /// <summary>
    /// 人员Id
    /// </summary>
    public Guid Id { get; set; }
    /// <summary>
    /// 姓名
    /// </summary>
    public string Name { get; set; }
}
