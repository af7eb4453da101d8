using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Volo.Abp;
using Volo.Abp.Data;
using Zalvotia.Ics.SafetyActivities;
using Zalvotia.Ics.SafetyActivities.Common;
using Zalvotia.Ics.SafetyActivities.FileManage;
using Zalvotia.Ics.SafetyActivities.Mettings;

// Starts the module as an ABP host does.
using var application = AbpApplicationFactory.Create<SafetyActivitiesDomainModule>();
application.Initialize();

// Records a safety meeting whose attendees are the command-line arguments.
var metting = new Metting { Name = "Safety meeting" };
metting.SetJoinUsers(args.Select(name => new JoinUser { Id = Guid.NewGuid(), Name = name }).ToList());
metting.SetFlieModels(MettingExtensions.FliesPropertyName,
    new List<FileInfoModel> { new FileInfoModel { Name = "minutes.pdf", Url = "/files/minutes.pdf" } });

// Stores it as a host's database does: extra properties written as JSON and read back.
var stored = new Metting { Name = metting.Name };
var json = JsonSerializer.Serialize(metting.ExtraProperties);
foreach (var property in JsonSerializer.Deserialize<Dictionary<string, object>>(json))
{
    stored.SetProperty(property.Key, property.Value);
}

var joinUsers = stored.GetJoinUsers(application.ServiceProvider);
if (joinUsers.Count == 0)
{
    Console.WriteLine("The meeting has no attendees.");
}
foreach (var joinUser in joinUsers)
{
    Console.WriteLine($"Attendee: {joinUser.Name} ({joinUser.Id})");
}
foreach (var file in stored.GetFileModels(MettingExtensions.FliesPropertyName, application.ServiceProvider))
{
    Console.WriteLine($"File: {file.Name} at {file.Url}");
}
