/*
 * Lets the page browse levels and store one. ChangeView takes a 1-based level and only updates
 * what is shown (name and foreground image). ChangeLevel writes the level as "1", "2" or "3" to
 * the "level" setting that GamePageVM reads, and it leaves the shown name and image as they are.
 * Init only sets the background from the stored theme.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Models;

namespace RouletteMysteryMaze.ViewModels;

/// <summary>
/// Levels 1 to 3 (Easy, Medium, Hard), stored under "level"; CurrentLevel is the level shown.
/// </summary>
public partial class LevelPageVM : PageBaseViewModel
{
    private static readonly string[] Levels = { "Easy", "Medium", "Hard" };
    private readonly SettingsBusinessService _settingsBusinessService;
    private readonly LevelPageBO[] _levelPages;

    [ObservableProperty]
    private int _currentLevel;
    [ObservableProperty]
    private string _levelName;
    [ObservableProperty]
    private ImageSource _backgroundImage;
    [ObservableProperty]
    private ImageSource _foregroundImage;

    public LevelPageVM(INavigation navigation, SettingsBusinessService settingsBusinessService) : base(navigation)
    {
        _settingsBusinessService = settingsBusinessService;
        // Built once per page model from Levels, so Medium gives levelmedium.png.
        _levelPages = Levels.Select(level => new LevelPageBO { ForegroundImage = $"level{level.ToLowerInvariant()}.png" }).ToArray();
    }

    public override async Task Init()
    {
        BackgroundImage = $"{(await _settingsBusinessService.GetValue("theme")).ToLowerInvariant()}background.png";
    }

    public async Task ChangeLevel(int level)
    {
        CurrentLevel = level;
        await _settingsBusinessService.SetValue("level", level.ToString());
    }

    public Task ChangeView(int level)
    {
        CurrentLevel = level;
        // The level is 1-based, so 2 picks Levels[1], Medium; any value outside 1 to 3 throws
        // IndexOutOfRangeException.
        LevelName = Levels[level - 1];
        ForegroundImage = _levelPages[level - 1].ForegroundImage;
        return Task.CompletedTask;
    }
}
