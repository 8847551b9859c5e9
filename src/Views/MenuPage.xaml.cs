/*
 * Main menu page that forces landscape and handles four button taps: play, settings, privacy and
 * exit. A shared busy flag ignores taps while another tap's handler is still running. Play
 * switches the music to the game track and pushes the game page. It also sets a flag so that
 * OnAppearing restarts the menu music once when this page shows again. Settings pushes its page,
 * privacy opens a configured link in the browser, and exit ends the process.
 */
using RouletteMysteryMaze.Services;
using RouletteMysteryMaze.Platforms.Android;
using Microsoft.Extensions.Configuration;
using RouletteMysteryMaze.Extension;

namespace RouletteMysteryMaze.Views;

public partial class MenuPage : ContentPage
{
    /// <summary>
    /// Shared by all four tap handlers, so a second tap during animations or navigation is dropped
    /// instead of pushing a page twice.
    /// </summary>
    private bool _isBusy;
    /// <summary>
    /// Starts false, so the first appearance leaves the music alone; only a finished play tap sets
    /// it.
    /// </summary>
    private bool _needChangeMusic;
    private INavigation _navigation;
    private IConfiguration _configuration;
    private MusicService _musicService;
    private OrientationService _orientationService;

    public MenuPage(INavigation navigation, IConfiguration configuration, MusicService musicService, OrientationService orientationService)
    {
        InitializeComponent();

        _configuration = configuration;
        _navigation = navigation;
        _musicService = musicService;
        _orientationService = orientationService;
    }

    protected async override void OnAppearing()
    {
        base.OnAppearing();
        _orientationService.SetLandscape();

        // Cleared after use, so the menu track is recreated once per return from the game page
        // rather than on every appearance.
        if (_needChangeMusic)
        {
            await _musicService.CreatePlayer(Enum.Sound.Menu);
            _musicService.PlaySound();

            _needChangeMusic = false;
        }
    }

    private async void PlayButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy)
        {
            return;
        }

        _isBusy = true;
        _musicService.Vibrate();

        // Button and label shrink to 0.9 together over 250 ms, then grow back to 1, so the action
        // starts about 500 ms after the tap.
        await Task.WhenAll(this.PlayBtn.ScaleTo(0.9, 250, Easing.SpringIn), this.PlayBtnText.ScaleTo(0.9, 250, Easing.SpringIn));
        await Task.WhenAll(this.PlayBtn.ScaleTo(1, 250, Easing.SpringIn), this.PlayBtnText.ScaleTo(1, 250, Easing.SpringIn));

        await _musicService.CreatePlayer(Enum.Sound.Game);
        _musicService.PlaySound();

        await _navigation.PushPageAsync(ServiceProvider.GetService<GamePage>());

        // Set only after the push has been awaited.
        _needChangeMusic = true;
        _isBusy = false;
    }

    private async void SettingsButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy)
        {
            return;
        }

        _isBusy = true;

        await Task.WhenAll(this.SetBtn.ScaleTo(0.9, 250, Easing.SpringIn), this.SetBtnText.ScaleTo(0.9, 250, Easing.SpringIn));
        await Task.WhenAll(this.SetBtn.ScaleTo(1, 250, Easing.SpringIn), this.SetBtnText.ScaleTo(1, 250, Easing.SpringIn));

        await _navigation.PushPageAsync(ServiceProvider.GetService<SettingsPage>());

        _isBusy = false;
    }

    private async void PrivacyButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy)
        {
            return;
        }

        _isBusy = true;

        // The link comes from the "PrivacyUri" configuration key and is read again on every tap.
        Uri uri = new(_configuration.GetValue<string>("PrivacyUri"));
        await Browser.Default.OpenAsync(uri);

        _isBusy = false;
    }

    private async void ExitButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy)
        {
            return;
        }

        _isBusy = true;
        _musicService.Vibrate();

        await Task.WhenAll(this.ExitBtn.ScaleTo(0.9, 250, Easing.SpringIn), this.ExitBtnText.ScaleTo(0.9, 250, Easing.SpringIn));
        await Task.WhenAll(this.ExitBtn.ScaleTo(1, 250, Easing.SpringIn), this.ExitBtnText.ScaleTo(1, 250, Easing.SpringIn));

        Environment.Exit(0);

        _isBusy = false;
    }
}
