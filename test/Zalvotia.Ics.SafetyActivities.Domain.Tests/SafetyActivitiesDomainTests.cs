/*
 * Checks that the module starts and that each activity entity keeps its attendees and file lists,
 * first in memory and then after a storage round trip. xUnit makes a new instance of this class
 * for every fact, so each fact gets its own initialized application and service provider, and the
 * application is disposed when the fact ends. Each fact sets values through the entity's extension
 * methods and reads them back while still in memory. It then passes the entity through Store and
 * compares the JSON text of what is read back, because the values no longer arrive as the same
 * list objects.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Text.Json;
using Volo.Abp;
using Volo.Abp.Data;
using Xunit;
using Zalvotia.Ics.SafetyActivities.Common;
using Zalvotia.Ics.SafetyActivities.EduTrainings;
using Zalvotia.Ics.SafetyActivities.FileManage;
using Zalvotia.Ics.SafetyActivities.Mettings;
using Zalvotia.Ics.SafetyActivities.Settings;
using Zalvotia.Ics.SafetyActivities.SpecialActivities;
using Zalvotia.Ics.SafetyActivities.TchDiscs;
using Zalvotia.Ics.SafetyActivities.TeamTrainings;

namespace Zalvotia.Ics.SafetyActivities;

/// <summary>
/// Starts the module as a host does, then records each activity type's attendees and files before
/// and after storing them.
/// </summary>
public class SafetyActivitiesDomainTests : IDisposable
{
    /// <summary>
    /// Shared by every fact. The ids come from Guid.NewGuid once per run, so they differ between
    /// runs but are the same for all facts within one run.
    /// </summary>
    private static readonly List<JoinUser> JoinUsers = new()
    {
        new JoinUser { Id = Guid.NewGuid(), Name = "Li Wei" },
        new JoinUser { Id = Guid.NewGuid(), Name = "Wang Fang" }
    };
    /// <summary>
    /// These names are used as they stand. Each list holds one file, so a stored copy serializes to
    /// a one-element JSON array with Name and Url.
    /// </summary>
    private static readonly List<FileInfoModel> Flies = new() { new FileInfoModel { Name = "plan.pdf", Url = "/files/plan.pdf" } };
    private static readonly List<FileInfoModel> Videos = new() { new FileInfoModel { Name = "drill.mp4", Url = "/videos/drill.mp4" } };

    private readonly IAbpApplicationWithInternalServiceProvider _application;
    /// <summary>
    /// Passed to the getters of Metting, EduTraining, TchDisc and SpecialActivity. TeamTraining's
    /// getters take no provider.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;

    public SafetyActivitiesDomainTests()
    {
        // Initialize has to run before ServiceProvider is read, so that the module and its
        // dependencies have registered their services.
        _application = AbpApplicationFactory.Create<SafetyActivitiesDomainModule>();
        _application.Initialize();
        _serviceProvider = _application.ServiceProvider;
    }

    public void Dispose()
    {
        // Releases this fact's application and its container, so no fact shares services with
        // another.
        _application.Dispose();
    }

    [Fact]
    public void Module_starts_and_registers_setting_definition_provider()
    {
        // GetService returns null rather than throwing for an unregistered type, so NotNull is the
        // whole check.
        Assert.NotNull(_serviceProvider.GetService<SafetyActivitiesSettingDefinitionProvider>());
    }

    [Fact]
    public void Metting_keeps_join_users_and_files_through_storage()
    {
        var metting = new Metting();
        metting.SetJoinUsers(JoinUsers);
        metting.SetFlieModels(MettingExtensions.FliesPropertyName, Flies);
        metting.SetFlieModels(MettingExtensions.VideosPropertyName, Videos);
        // Before storage the getters must hand back the very list that was set, not an equal copy.
        Assert.Same(JoinUsers, metting.GetJoinUsers(_serviceProvider));
        Assert.Same(Flies, metting.GetFileModels(MettingExtensions.FliesPropertyName, _serviceProvider));
        Assert.Same(Videos, metting.GetFileModels(MettingExtensions.VideosPropertyName, _serviceProvider));

        // After Store, each property holds whatever System.Text.Json produced for an object value,
        // which is a JsonElement rather than a list. The check is therefore on serialized text,
        // which also compares the ids and the order.
        var stored = Store(metting);
        Assert.Equal(JsonSerializer.Serialize(JoinUsers), JsonSerializer.Serialize(stored.GetJoinUsers(_serviceProvider)));
        Assert.Equal(JsonSerializer.Serialize(Flies), JsonSerializer.Serialize(stored.GetFileModels(MettingExtensions.FliesPropertyName, _serviceProvider)));
        Assert.Equal(JsonSerializer.Serialize(Videos), JsonSerializer.Serialize(stored.GetFileModels(MettingExtensions.VideosPropertyName, _serviceProvider)));
        // No check-ins were set, and Assert.Empty throws on null, so for a missing name the getter
        // must return an empty collection.
        Assert.Empty(stored.GetFileModels(MettingExtensions.CheckInsPropertyName, _serviceProvider));
    }

    [Fact]
    public void EduTraining_keeps_join_users_and_files_through_storage()
    {
        var eduTraining = new EduTraining();
        eduTraining.SetJoinUsers(JoinUsers);
        eduTraining.SetFlieModels(EduTrainingExtensions.FliesPropertyName, Flies);
        eduTraining.SetFlieModels(EduTrainingExtensions.VideosPropertyName, Videos);
        Assert.Same(JoinUsers, eduTraining.GetJoinUsers(_serviceProvider));
        Assert.Same(Flies, eduTraining.GetFileModels(EduTrainingExtensions.FliesPropertyName, _serviceProvider));
        Assert.Same(Videos, eduTraining.GetFileModels(EduTrainingExtensions.VideosPropertyName, _serviceProvider));

        var stored = Store(eduTraining);
        Assert.Equal(JsonSerializer.Serialize(JoinUsers), JsonSerializer.Serialize(stored.GetJoinUsers(_serviceProvider)));
        Assert.Equal(JsonSerializer.Serialize(Flies), JsonSerializer.Serialize(stored.GetFileModels(EduTrainingExtensions.FliesPropertyName, _serviceProvider)));
        Assert.Equal(JsonSerializer.Serialize(Videos), JsonSerializer.Serialize(stored.GetFileModels(EduTrainingExtensions.VideosPropertyName, _serviceProvider)));
        Assert.Empty(stored.GetFileModels(EduTrainingExtensions.CheckInsPropertyName, _serviceProvider));
    }

    [Fact]
    public void TchDisc_keeps_join_users_and_files_through_storage()
    {
        var tchDisc = new TchDisc();
        tchDisc.SetJoinUsers(JoinUsers);
        tchDisc.SetFlieModels(TchDiscExtensions.FliesPropertyName, Flies);
        tchDisc.SetFlieModels(TchDiscExtensions.VideosPropertyName, Videos);
        Assert.Same(JoinUsers, tchDisc.GetJoinUsers(_serviceProvider));
        Assert.Same(Flies, tchDisc.GetFileModels(TchDiscExtensions.FliesPropertyName, _serviceProvider));
        Assert.Same(Videos, tchDisc.GetFileModels(TchDiscExtensions.VideosPropertyName, _serviceProvider));

        var stored = Store(tchDisc);
        Assert.Equal(JsonSerializer.Serialize(JoinUsers), JsonSerializer.Serialize(stored.GetJoinUsers(_serviceProvider)));
        Assert.Equal(JsonSerializer.Serialize(Flies), JsonSerializer.Serialize(stored.GetFileModels(TchDiscExtensions.FliesPropertyName, _serviceProvider)));
        Assert.Equal(JsonSerializer.Serialize(Videos), JsonSerializer.Serialize(stored.GetFileModels(TchDiscExtensions.VideosPropertyName, _serviceProvider)));
        Assert.Empty(stored.GetFileModels(TchDiscExtensions.CheckInsPropertyName, _serviceProvider));
    }

    [Fact]
    public void SpecialActivity_keeps_files_through_storage()
    {
        var specialActivity = new SpecialActivity();
        specialActivity.SetFlieModels(SpecialActivityExtensions.FliesPropertyName, Flies);
        Assert.Same(Flies, specialActivity.GetFileModels(SpecialActivityExtensions.FliesPropertyName, _serviceProvider));

        var stored = Store(specialActivity);
        Assert.Equal(JsonSerializer.Serialize(Flies), JsonSerializer.Serialize(stored.GetFileModels(SpecialActivityExtensions.FliesPropertyName, _serviceProvider)));
        // The literal "Videos" is a name that was never set on this entity, so it tests the
        // missing-name case.
        Assert.Empty(stored.GetFileModels("Videos", _serviceProvider));
    }

    [Fact]
    public void TeamTraining_keeps_join_users_and_videos_through_storage()
    {
        var teamTraining = new TeamTraining();
        teamTraining.SetJoinUsers(JoinUsers);
        teamTraining.SetFlieModels(TeamTrainingExtensions.VideosPropertyName, Videos);
        // Same identity check as the other facts, through the overloads that take no provider.
        Assert.Same(JoinUsers, teamTraining.GetJoinUsers());
        Assert.Same(Videos, teamTraining.GetFileModels(TeamTrainingExtensions.VideosPropertyName));

        var stored = Store(teamTraining);
        Assert.Equal(JsonSerializer.Serialize(JoinUsers), JsonSerializer.Serialize(stored.GetJoinUsers()));
        Assert.Equal(JsonSerializer.Serialize(Videos), JsonSerializer.Serialize(stored.GetFileModels(TeamTrainingExtensions.VideosPropertyName)));
    }

    /// <summary>
    /// Stores the extra properties as a host's database does: written as JSON with System.Text.Json's
    /// defaults, read back as a dictionary, and each value set on a new entity.
    /// </summary>
    private static TEntity Store<TEntity>(TEntity entity) where TEntity : IHasExtraProperties, new()
    {
        // A fresh entity, so only what survives the JSON text reaches the result. The original
        // entity is left unchanged.
        var stored = new TEntity();
        var json = JsonSerializer.Serialize(entity.ExtraProperties);
        // Values deserialized into object come back as JsonElement. For example, Flies becomes an
        // array element holding one object with Name "plan.pdf" and Url "/files/plan.pdf".
        foreach (var property in JsonSerializer.Deserialize<Dictionary<string, object>>(json))
        {
            // Stores each JsonElement unchanged, so turning it back into a list is left to the
            // getters.
            stored.SetProperty(property.Key, property.Value);
        }
        return stored;
    }
}
