/*
 * Reads and writes settings through SettingsBusinessService, starting from a data folder with no
 * stored rows.
 */
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Models;
using RouletteMysteryMaze.Models.Entities;

namespace RouletteMysteryMaze.Tests;

public class SettingsBusinessServiceTests
{
    [Fact]
    public void KnownKeysStartAtTheirDefaultsAndStoredValuesAreReadBack()
    {
        Phone.Start();
        var settings = ServiceProvider.GetService<SettingsBusinessService>();

        // Reading a known key with no row stores its default, so HasSetting turns true and exactly
        // one level row exists afterwards.
        Assert.False(Phone.Await(settings.HasSetting("level")));
        Assert.Equal("1", Phone.Await(settings.GetValue("level")));
        Assert.True(Phone.Await(settings.HasSetting("level")));
        Assert.Equal(1, Phone.Await(new DBContext().Database.Table<Settings>().CountAsync(setting => setting.Key == "level")));

        Assert.True(Phone.Await(settings.SetValue("level", "3")));
        Assert.Equal("3", Phone.Await(settings.GetValue("level")));
        Assert.Equal("50", Phone.Await(settings.GetValue("vibro")));
        // An unknown key reads as an empty string, and hardWins, never read here, stays absent.
        Assert.Equal("", Phone.Await(settings.GetValue("unknown")));
        Assert.False(Phone.Await(settings.HasSetting("hardWins")));
    }
}
