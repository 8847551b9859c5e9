/*
 * Start-up page. On appearing it turns the screen to landscape, starts the looping menu music and
 * fades in twelve progress cells one after another. It then opens the privacy page or the menu,
 * depending on the stored policy flag, and takes itself off the navigation stack so back does not
 * return to it. The cells are built once in the constructor; each fade takes 100 ms, so the bar
 * fills in about 1.2 seconds.
 */
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Extension;
using RouletteMysteryMaze.Platforms.Android;
using RouletteMysteryMaze.Resources.ConstantValues;
using RouletteMysteryMaze.Services;

namespace RouletteMysteryMaze.Views;

public partial class LoadingPage : ContentPage
{
    private readonly List<Image> _cells = new();
    private INavigation _navigation;
    private SettingsBusinessService _settingsBusinessService;
    private MusicService _musicService;
    private OrientationService _orientationService;

    public LoadingPage(INavigation navigation, SettingsBusinessService settingsBusinessService, MusicService musicService, OrientationService orientationService)
    {
        InitializeComponent();
        _navigation = navigation;
        _settingsBusinessService = settingsBusinessService;
        _musicService = musicService;
        _orientationService = orientationService;

        // The twelve Width45 columns of the progress row, one cell each.
        for (int column = 1; column <= 12; column++)
        {
            var cell = new Image { Source = "progresscell.png", Opacity = 0 };
            LoadingGrid.Add(cell, column, 2);
            _cells.Add(cell);
        }
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        _orientationService.SetLandscape();

        await _musicService.CreatePlayer(Enum.Sound.Menu);
        _musicService.PlaySound();

        // ProgressBar raises no change notification, so each cell is filled here.
        for (ConstantNumber.ProgressBar = 0; ConstantNumber.ProgressBar < _cells.Count; ConstantNumber.ProgressBar++)
        {
            await _cells[ConstantNumber.ProgressBar].FadeTo(1, 100);
        }

        // Only the exact string "false" leads to the privacy page; any other stored value goes to
        // the menu.
        if (await _settingsBusinessService.GetValue("isAccepеtedPolicy") == "false")
        {
            await _navigation.PushPageAsync(ServiceProvider.GetService<PrivacyPage>());
        }
        else
        {
            await _navigation.PushPageAsync(ServiceProvider.GetService<MenuPage>());
        }

        // Runs after the push so the new page is already showing; it removes only the first
        // LoadingPage found, and only if one is still on the stack.
        if (_navigation.NavigationStack.Any(page => page is LoadingPage))
        {
            _navigation.RemovePage(_navigation.NavigationStack.First(page => page is LoadingPage));
        }
    }
}
