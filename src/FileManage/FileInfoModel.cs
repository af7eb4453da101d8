namespace Zalvotia.Ics.SafetyActivities.FileManage;

/// <summary>
/// 文件信息
/// </summary>
public class FileInfoModel
{
    /// <summary>
    /// 文件名称
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// 文件地址
    /// </summary>
    public string Url { get; set; }
}
