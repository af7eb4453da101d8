// Stand-in for the ABP package Volo.Abp.ObjectExtending, which no registry here serves.
using System.Collections.Generic;

namespace Volo.Abp.Data;

/// <summary>
/// Extra properties by name.
/// </summary>
public class ExtraPropertyDictionary : Dictionary<string, object>
{
}
