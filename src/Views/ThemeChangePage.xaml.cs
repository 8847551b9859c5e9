/*
 * Code-behind for a page that lets the user step through three themes with left and right arrows,
 * marking the active one by switching one of three ellipse images to an "on" picture. On load it
 * reads the stored "theme" setting, maps its name to a number from 1 to 3, and has the view model
 * show that theme. After that, the arrow handlers work only from the view model's CurrentTheme:
 * each calls ChangeTheme, then ChangeView, then rewrites all three ellipse sources. The close
 * button plays a short press animation and pops the page, with a busy flag against repeat taps.
 */
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Services;
using RouletteMysteryMaze.ViewModels;

namespace RouletteMysteryMaze.Views;

public partial class ThemeChangePage : ContentPage
{
    /// <summary>
    /// Blocks CloseButton_Tapped from running again while its animation and PopAsync are still
    /// being awaited.
    /// </summary>
    private bool _isBusy = false;
    private ThemeChangePageVM _vm;
    private MusicService _musicService;
    private INavigation _navigation;
    private SettingsBusinessService _settingsBusinessService;
    /// <summary>
    /// Set only in Page_Loaded: 1, 2 or 3 for the three known names, and 0 for any other or missing
    /// value, so ChangeView gets 0 and no ellipse image is set.
    /// </summary>
    private int _currentTheme;

    public ThemeChangePage(ThemeChangePageVM vm, INavigation navigation, SettingsBusinessService settingsBusinessService, MusicService musicService)
    {
        _vm = vm;
        _navigation = navigation;
        _settingsBusinessService = settingsBusinessService;
        _musicService = musicService;
        InitializeComponent();
        BindingContext = _vm;

        // The settings lookup is awaited once the page has loaded, so the constructor only stores
        // dependencies and sets the binding context.
        Loaded += Page_Loaded;
    }

    private async void Page_Loaded(object sender, EventArgs e)
    {
        var theme = await _settingsBusinessService.GetValue("theme");

        // For example, a stored "TimelessTreasures" gives 2, so ChangeView(2) runs and only
        // Ellipse2 gets the "on" image.
        switch (theme)
        {
            case "MysticMirageQuest":
                _currentTheme = 1;
                break;
            case "TimelessTreasures":
                _currentTheme = 2;
                break;
            case "NeonNightsChallenge":
                _currentTheme = 3;
                break;
            default:
                break;
        }

        await _vm.ChangeView(_currentTheme);

        switch (_currentTheme)
        {
            case 1:
                Ellipse1.Source = "themeellipseon.png";
                Ellipse2.Source = "themeellipseoff.png";
                Ellipse3.Source = "themeellipseoff.png";
                break;
            case 2:
                Ellipse1.Source = "themeellipseoff.png";
                Ellipse2.Source = "themeellipseon.png";
                Ellipse3.Source = "themeellipseoff.png";
                break;
            case 3:
                Ellipse1.Source = "themeellipseoff.png";
                Ellipse2.Source = "themeellipseoff.png";
                Ellipse3.Source = "themeellipseon.png";
                break;
            default:
                break;
        }
    }

    private async void ArrowLeft_Tapped(object sender, TappedEventArgs e)
    {
        // Theme 1 is the lower bound, so a tap there does nothing. From 2, it calls ChangeTheme(1)
        // and then ChangeView with whatever CurrentTheme holds after that call.
        if (_vm.CurrentTheme != 1)
        {
            await _vm.ChangeTheme(_vm.CurrentTheme - 1);
            await _vm.ChangeView(_vm.CurrentTheme);

            // CurrentTheme is read again after the awaits, so the ellipses follow the view model's
            // value rather than the number that was requested.
            switch (_vm.CurrentTheme)
            {
                case 1:
                    Ellipse1.Source = "themeellipseon.png";
                    Ellipse2.Source = "themeellipseoff.png";
                    Ellipse3.Source = "themeellipseoff.png";
                    break;
                case 2:
                    Ellipse1.Source = "themeellipseoff.png";
                    Ellipse2.Source = "themeellipseon.png";
                    Ellipse3.Source = "themeellipseoff.png";
                    break;
                case 3:
                    Ellipse1.Source = "themeellipseoff.png";
                    Ellipse2.Source = "themeellipseoff.png";
                    Ellipse3.Source = "themeellipseon.png";
                    break;
                default:
                    break;
            }
        }
    }

    private async void ArrowRight_Tapped(object sender, TappedEventArgs e)
    {
        // Theme 3 is the upper bound, so the tap is ignored there and the value stays from 1 to 3
        // if it started in that range.
        if (_vm.CurrentTheme != 3)
        {
            await _vm.ChangeTheme(_vm.CurrentTheme + 1);
            await _vm.ChangeView(_vm.CurrentTheme);

            switch (_vm.CurrentTheme)
            {
                case 1:
                    Ellipse1.Source = "themeellipseon.png";
                    Ellipse2.Source = "themeellipseoff.png";
                    Ellipse3.Source = "themeellipseoff.png";
                    break;
                case 2:
                    Ellipse1.Source = "themeellipseoff.png";
                    Ellipse2.Source = "themeellipseon.png";
                    Ellipse3.Source = "themeellipseoff.png";
                    break;
                case 3:
                    Ellipse1.Source = "themeellipseoff.png";
                    Ellipse2.Source = "themeellipseoff.png";
                    Ellipse3.Source = "themeellipseon.png";
                    break;
                default:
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

        #region Pre-Navigation

        // The vibration happens at the moment of the tap, before the 500 ms of animation below.
        _musicService.Vibrate();

        #endregion

        #region Navigation

        // The button and its text shrink to 90% together over 250 ms, then grow back to full size
        // over another 250 ms, and only then is the page popped.
        await Task.WhenAll(
            CloseBtn.ScaleTo(0.9, 250, Easing.SpringIn),
            CloseBtnText.ScaleTo(0.9, 250, Easing.SpringIn)
            );

        await Task.WhenAll(
            CloseBtn.ScaleTo(1, 250, Easing.SpringIn),
            CloseBtnText.ScaleTo(1, 250, Easing.SpringIn)
            );

        await _navigation.PopAsync();

        // Cleared only after PopAsync completes, so an exception from the animations or PopAsync
        // would leave the flag set.
        _isBusy = false;

        #endregion
    }
}
