/*
 * Shows the saved win and loss counts and the win rate for one difficulty level, and lets the
 * player step between the three levels and close the page. Page_Loaded reads the saved level
 * setting, keeps its number in _level and fills the three labels. The arrow handlers move _level
 * by one, stay within 1 to 3, and refill the labels from that level's pair of settings keys. The
 * close handler plays a press animation, then pops the page off the navigation stack, guarded by
 * _isBusy.
 */
using CommunityToolkit.Maui.Behaviors;
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Resources.ConstantValues;
using RouletteMysteryMaze.Services;
using RouletteMysteryMaze.ViewModels;
using FontAttributes = Microsoft.Maui.Controls.FontAttributes;

namespace RouletteMysteryMaze.Views;

public partial class HighScorePage : ContentPage
{
    #region Properties

    /// <summary>
    /// Set while the close animation and navigation run, so extra taps during that time return at
    /// once instead of popping the page more than once.
    /// </summary>
    bool _isBusy;
    readonly INavigation _navigation;
    readonly SettingsBusinessService _settingsBusinessService;
    readonly MusicService _musicService;
    readonly HighScorePageVM _vm;

    /// <summary>
    /// Level now on screen: 1 easy, 2 medium, 3 hard. It is set from the saved setting on load and
    /// changed only by the arrow handlers.
    /// </summary>
    int _level;

    #endregion

    public HighScorePage(INavigation navigation, SettingsBusinessService settingsBusinessService, MusicService musicService, HighScorePageVM vm)
    {
        _vm = vm;
        _navigation = navigation;
        _settingsBusinessService = settingsBusinessService;
        _musicService = musicService;

        InitializeComponent();

        BindingContext = _vm;

        // Stats load on Loaded rather than in the constructor because GetValue is awaited, and a
        // constructor cannot await.
        Loaded += Page_Loaded;
    }

    #region Methods

    private async void Page_Loaded(object sender, EventArgs e)
    {
        // The saved level string picks both the label text and which win/loss keys to read. Its
        // parsed number is kept so the arrows can step from it.
        string level = await _settingsBusinessService.GetValue("level");
        _level = int.Parse(level);
        
        string wins = string.Empty;
        string loses = string.Empty;

        switch (level)
        {
            case "1":
                LevelText.Text = "Level Easy";
                wins = await _settingsBusinessService.GetValue("easyWins");
                loses = await _settingsBusinessService.GetValue("easyLoses");
                break;
            case "2":
                LevelText.Text = "Level Medium";
                wins = await _settingsBusinessService.GetValue("mediumWins");
                loses = await _settingsBusinessService.GetValue("mediumLoses");
                break;
            case "3":
                LevelText.Text = "Level Hard";
                wins = await _settingsBusinessService.GetValue("hardWins");
                loses = await _settingsBusinessService.GetValue("hardLoses");
                break;
        }

        WinsText.Text = "Wins " + wins;
        LosesText.Text = "Loses " + loses;

        // Both counts at zero is checked first so the formula below never divides by zero. The
        // rate uses integer division, so it truncates: 2 wins and 1 loss gives 200 / 3 = 66%.
        if(wins.Equals("0") && loses.Equals("0"))
        {
            WinRateText.Text = "0%";
        }
        else if (int.Parse(wins) > 0 && loses.Equals("0"))
        {
            WinRateText.Text = "100%";
        }
        else
        {
            WinRateText.Text = $"{ 100 * int.Parse(wins) / (int.Parse(wins) + int.Parse(loses))}%";
        }
    }

    private async void ArrowLeft_Tapped(object sender, TappedEventArgs e)
    {
        // At the easiest level the left arrow does nothing, so _level never drops below 1.
        if (_level == 1)
        {
            return;
        }

        // The decrement happens before the switch, so a tap from level 3 reads the medium keys.
        _level--;

        string wins = string.Empty;
        string loses = string.Empty;

        switch (_level)
        {
            case 1:
                LevelText.Text = "Level Easy";
                wins = await _settingsBusinessService.GetValue("easyWins");
                loses = await _settingsBusinessService.GetValue("easyLoses");
                break;
            case 2:
                LevelText.Text = "Level Medium";
                wins = await _settingsBusinessService.GetValue("mediumWins");
                loses = await _settingsBusinessService.GetValue("mediumLoses");
                break;
        }

        WinsText.Text = "Wins " + wins;
        LosesText.Text = "Loses " + loses;

        if(wins.Equals("0") && loses.Equals("0"))
        {
            WinRateText.Text = "0%";
        }
        else
        {
            // With no losses this still yields 100%, since 100 * w / w = 100. That matches the
            // separate branch used on load.
            WinRateText.Text = $"{100 * int.Parse(wins) / (int.Parse(wins) + int.Parse(loses))}%";
        }
    }

    private async void ArrowRight_Tapped(object sender, TappedEventArgs e)
    {
        // At the hard level the right arrow does nothing, so _level never rises above 3.
        if (_level == 3)
        {
            return;
        }

        _level++;

        string wins = string.Empty;
        string loses = string.Empty;

        switch (_level)
        {
            case 2:
                LevelText.Text = "Level Medium";
                wins = await _settingsBusinessService.GetValue("mediumWins");
                loses = await _settingsBusinessService.GetValue("mediumLoses");
                break;
            case 3:
                LevelText.Text = "Level Hard";
                wins = await _settingsBusinessService.GetValue("hardWins");
                loses = await _settingsBusinessService.GetValue("hardLoses");
                break;
        }

        WinsText.Text = "Wins " + wins;
        LosesText.Text = "Loses " + loses;

        if (wins.Equals("0") && loses.Equals("0"))
        {
            WinRateText.Text = "0%";
        }
        else
        {
            WinRateText.Text = $"{100 * int.Parse(wins) / (int.Parse(wins) + int.Parse(loses))}%";
        }
    }

    private async void CloseButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy)
        {
            return;
        }

        _isBusy = true;

        _musicService.Vibrate();

        // The button and its text shrink together and then grow back, each step taking 250 ms.
        // Navigation therefore waits about half a second for the press effect.
        await Task.WhenAll(CloseBtn.ScaleTo(0.9, 250, Easing.SpringIn), CloseBtnText.ScaleTo(0.9, 250, Easing.SpringIn));
        await Task.WhenAll(CloseBtn.ScaleTo(1, 250, Easing.SpringIn), CloseBtnText.ScaleTo(1, 250, Easing.SpringIn));

        await _navigation.PopAsync();
        // Cleared only after the pop finishes, so taps during navigation are still ignored.
        _isBusy = false;
    }

    #endregion
}
