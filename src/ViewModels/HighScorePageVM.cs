/*
 * Holds only the page's background: Init reads the "theme" setting and lower-cases it, so a stored
 * NeonNightsChallenge shows neonnightschallengebackground.png, the same file name the game and
 * level pages build for that theme.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using RouletteMysteryMaze.BLL;

namespace RouletteMysteryMaze.ViewModels;

public partial class HighScorePageVM : PageBaseViewModel
{
    private readonly SettingsBusinessService _settingsBusinessService;

    [ObservableProperty]
    private ImageSource _backgroundImage;

    public HighScorePageVM(INavigation navigation, SettingsBusinessService settingsBusinessService) : base(navigation)
    {
        _settingsBusinessService = settingsBusinessService;
    }

    public override async Task Init()
    {
        BackgroundImage = $"{(await _settingsBusinessService.GetValue("theme")).ToLowerInvariant()}background.png";
    }
}
