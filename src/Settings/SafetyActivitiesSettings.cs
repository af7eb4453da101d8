/*
 * Holds this module's setting group name as a constant.
 */
namespace Zalvotia.Ics.SafetyActivities.Settings;

public static class SafetyActivitiesSettings
{
    public const string GroupName = "SafetyActivities";
}
