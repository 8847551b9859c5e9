/*
 * Drives a three-step level picker. On load it reads the stored "level" setting, turns it into a
 * number and asks the view model to show that level. The left and right arrows move the view
 * model's level down or up within 1 to 3, refresh its view, and light one of three ellipse images
 * to mark the chosen step. The close button plays a short press animation and pops the page from
 * the navigation it was given. The level read at load is kept in _currentLevel, while the arrows
 * work only from the view model's CurrentLevel.
 */
using CommunityToolkit.Maui.Behaviors;
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Services;
using RouletteMysteryMaze.ViewModels;

namespace RouletteMysteryMaze.Views;

public partial class LevelPage : ContentPage
{
    /// <summary>
    /// Set as the BindingContext in the constructor; its CurrentLevel is what the arrow handlers
    /// read and change.
    /// </summary>
    private readonly LevelPageVM _vm;
    /// <summary>
    /// Set while the close animation and pop run, so repeated taps during that half second return
    /// early instead of popping twice.
    /// </summary>
    private bool _isBusy;
    private readonly INavigation _navigation;
    private readonly SettingsBusinessService _settingsBusinessService;
    private readonly MusicService _musicService;
    /// <summary>
    /// Level read from settings on load; stays 0 if the stored value is not "1", "2" or "3".
    /// </summary>
    private int _currentLevel;

    public LevelPage(LevelPageVM vm, INavigation navigation, MusicService musicService, SettingsBusinessService settingsBusinessService)
    {
        _vm = vm;
        _navigation = navigation;
        _settingsBusinessService = settingsBusinessService;
        _musicService = musicService;

        InitializeComponent();
        BindingContext = _vm;
        // The settings read is asynchronous, so it runs in the Loaded handler rather than in the
        // constructor.
        Loaded += Page_Loaded;
    }

    private async void Page_Loaded(object sender, EventArgs e)
    {
        string currentLevel = await _settingsBusinessService.GetValue("level");
        // Any other value matches no case, so ChangeView receives 0 and the second switch leaves
        // every ellipse image unchanged.
        switch (currentLevel)
        {
            case "1":
                _currentLevel = 1;
                break;
            case "2":
                _currentLevel = 2;
                break;
            case "3":
                _currentLevel = 3;
                break;
        }
        await _vm.ChangeView(_currentLevel);
        // One ellipse gets the on image and the other two get the off image; level 2, for example,
        // lights Ellipse2 and dims Ellipse1 and Ellipse3.
        switch (_currentLevel)
        {
            case 1:
                Ellipse1.Source = ImageSource.FromFile("themeellipseon.png");
                Ellipse2.Source = ImageSource.FromFile("themeellipseoff.png");
                Ellipse3.Source = ImageSource.FromFile("themeellipseoff.png");
                break;
            case 2:
                Ellipse1.Source = ImageSource.FromFile("themeellipseoff.png");
                Ellipse2.Source = ImageSource.FromFile("themeellipseon.png");
                Ellipse3.Source = ImageSource.FromFile("themeellipseoff.png");
                break;
            case 3:
                Ellipse1.Source = ImageSource.FromFile("themeellipseoff.png");
                Ellipse2.Source = ImageSource.FromFile("themeellipseoff.png");
                Ellipse3.Source = ImageSource.FromFile("themeellipseon.png");
                break;
        }
    }

    private async void ArrowLeft_Tapped(object sender, TappedEventArgs e)
    {
        // Level 1 is the lower bound, so tapping left there does nothing; from 3 a tap moves to 2.
        if(_vm.CurrentLevel != 1)
        {
            await _vm.ChangeLevel(_vm.CurrentLevel - 1);
            // ChangeView runs after the awaited ChangeLevel so that it reads the updated
            // CurrentLevel.
            await _vm.ChangeView(_vm.CurrentLevel);
            switch (_vm.CurrentLevel)
            {
                case 1:
                    Ellipse1.Source = ImageSource.FromFile("themeellipseon.png");
                    Ellipse2.Source = ImageSource.FromFile("themeellipseoff.png");
                    Ellipse3.Source = ImageSource.FromFile("themeellipseoff.png");
                    break;
                case 2:
                    Ellipse1.Source = ImageSource.FromFile("themeellipseoff.png");
                    Ellipse2.Source = ImageSource.FromFile("themeellipseon.png");
                    Ellipse3.Source = ImageSource.FromFile("themeellipseoff.png");
                    break;
                case 3:
                    Ellipse1.Source = ImageSource.FromFile("themeellipseoff.png");
                    Ellipse2.Source = ImageSource.FromFile("themeellipseoff.png");
                    Ellipse3.Source = ImageSource.FromFile("themeellipseon.png");
                    break;
            }
        }
    }

    private async void ArrowRight_Tapped(object sender, TappedEventArgs e)
    {
        // Level 3 is the upper bound, so tapping right there does nothing; from 1 a tap moves to
        // 2.
        if (_vm.CurrentLevel != 3)
        {
            await _vm.ChangeLevel(_vm.CurrentLevel + 1);
            await _vm.ChangeView(_vm.CurrentLevel);
            switch (_vm.CurrentLevel)
            {
                case 1:
                    Ellipse1.Source = ImageSource.FromFile("themeellipseon.png");
                    Ellipse2.Source = ImageSource.FromFile("themeellipseoff.png");
                    Ellipse3.Source = ImageSource.FromFile("themeellipseoff.png");
                    break;
                case 2:
                    Ellipse1.Source = ImageSource.FromFile("themeellipseoff.png");
                    Ellipse2.Source = ImageSource.FromFile("themeellipseon.png");
                    Ellipse3.Source = ImageSource.FromFile("themeellipseoff.png");
                    break;
                case 3:
                    Ellipse1.Source = ImageSource.FromFile("themeellipseoff.png");
                    Ellipse2.Source = ImageSource.FromFile("themeellipseoff.png");
                    Ellipse3.Source = ImageSource.FromFile("themeellipseon.png");
                    break;
            }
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
        // Button and text shrink to 90 percent together over 250 ms, then grow back over another
        // 250 ms, so the press takes about half a second before the page is popped.
        await Task.WhenAll(CloseBtn.ScaleTo(0.9, 250, Easing.SpringIn), CloseBtnText.ScaleTo(0.9, 250, Easing.SpringIn));
        await Task.WhenAll(CloseBtn.ScaleTo(1, 250, Easing.SpringIn), CloseBtnText.ScaleTo(1, 250, Easing.SpringIn));
        await _navigation.PopAsync();
        _isBusy = false;
    }
}
