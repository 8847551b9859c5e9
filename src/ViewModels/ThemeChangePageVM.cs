/*
 * Lets the page browse themes and store one. ChangeView shows a 1-based theme's name, background
 * and completed picture. ChangeTheme writes the theme's name to the "theme" setting, which
 * GamePageVM and the other pages turn into image file names. Init does nothing, so nothing is
 * shown until ChangeView runs.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Models;

namespace RouletteMysteryMaze.ViewModels;

/// <summary>
/// Themes 1 to 3, stored under "theme" by name; CurrentTheme is the theme shown.
/// </summary>
public partial class ThemeChangePageVM : PageBaseViewModel
{
    private static readonly string[] Themes = { "MysticMirageQuest", "TimelessTreasures", "NeonNightsChallenge" };
    private readonly SettingsBusinessService _settingsBusinessService;
    private readonly ThemePageBO[] _themePages;

    [ObservableProperty]
    private int _currentTheme;
    [ObservableProperty]
    private string _themeName;
    [ObservableProperty]
    private ImageSource _backgroundImage;
    [ObservableProperty]
    private ImageSource _foregroundImage;

    public ThemeChangePageVM(INavigation navigation, SettingsBusinessService settingsBusinessService) : base(navigation)
    {
        _settingsBusinessService = settingsBusinessService;
        // Each file name is the lower-cased theme name plus a suffix: TimelessTreasures gives
        // timelesstreasuresbackground.png and timelesstreasurescompleted.png, the same names
        // GamePageVM builds for that theme.
        _themePages = Themes.Select(theme => new ThemePageBO
        {
            BackgroundImage = $"{theme.ToLowerInvariant()}background.png",
            ForegroundImage = $"{theme.ToLowerInvariant()}completed.png"
        }).ToArray();
    }

    public override Task Init() => Task.CompletedTask;

    public async Task ChangeTheme(int theme)
    {
        CurrentTheme = theme;
        await _settingsBusinessService.SetValue("theme", Themes[theme - 1]);
    }

    public Task ChangeView(int theme)
    {
        CurrentTheme = theme;
        // The theme is 1-based, so 1 is MysticMirageQuest; 0 or 4 throws IndexOutOfRangeException.
        ThemeName = Themes[theme - 1];
        BackgroundImage = _themePages[theme - 1].BackgroundImage;
        ForegroundImage = _themePages[theme - 1].ForegroundImage;
        return Task.CompletedTask;
    }
}
