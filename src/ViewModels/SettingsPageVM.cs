/*
 * Edits the "music" and "vibro" settings through two scales of bars. Each bar carries its scale's
 * command, which is bound to that scale's key. A tap stores the bar's Id times ten and relights
 * that scale, and for music it also sets the player volume at once. The constructor leaves every
 * bar unlit, so Init must relight both scales from the stored values.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Models;
using RouletteMysteryMaze.Services;

namespace RouletteMysteryMaze.ViewModels;

/// <summary>
/// Two scales of bars 0 to 10; bar N stands for the value N * 10 of "music" or "vibro", and the
/// bars from 1 up to the stored value are lit.
/// </summary>
public partial class SettingsPageVM : PageBaseViewModel
{
    private static readonly Color LitColor = Colors.White;
    private static readonly Color UnlitColor = Colors.Gray;
    private readonly SettingsBusinessService _settingsBusinessService;
    private readonly MusicService _musicService;

    public SettingsPageVM(INavigation navigation, SettingsBusinessService settingsBusinessService, MusicService musicService) : base(navigation)
    {
        _settingsBusinessService = settingsBusinessService;
        _musicService = musicService;
        SoundScaleCollection = CreateScale("music");
        VibroScaleCollection = CreateScale("vibro");
    }

    public ObservableCollection<SettingsScale> SoundScaleCollection { get; }

    public ObservableCollection<SettingsScale> VibroScaleCollection { get; }

    public override async Task Init()
    {
        Recolour(SoundScaleCollection, await _settingsBusinessService.GetValue("music"));
        Recolour(VibroScaleCollection, await _settingsBusinessService.GetValue("vibro"));
    }

    private ObservableCollection<SettingsScale> CreateScale(string key)
    {
        // One command per scale, shared by all 11 of its bars; the captured key decides which
        // setting a tap changes.
        var command = new AsyncRelayCommand<int>(id => ChangeSettingsScale(key, id));
        return new ObservableCollection<SettingsScale>(Enumerable.Range(0, 11)
            .Select(id => new SettingsScale { Id = id, Color = UnlitColor, ChangeSettingsScale = command }));
    }

    private async Task ChangeSettingsScale(string key, int id)
    {
        // Bar 7 stores "70". Bar 0 stores "0", which lights no bar and gives MusicService a volume
        // of 0.0, or no vibration for "vibro".
        var value = (id * 10).ToString();
        await _settingsBusinessService.SetValue(key, value);
        if (key == "music")
        {
            Recolour(SoundScaleCollection, value);
            _musicService.SetVolume(value);
        }
        else
        {
            Recolour(VibroScaleCollection, value);
        }
    }

    private static void Recolour(IEnumerable<SettingsScale> scale, string value)
    {
        // Integer division drops the units digit, so "75" lights bars 1 to 7; bar 0 is never lit
        // because of the Id > 0 test.
        var level = int.Parse(value) / 10;
        foreach (var bar in scale)
        {
            bar.Color = bar.Id > 0 && bar.Id <= level ? LitColor : UnlitColor;
        }
    }
}
