/*
 * Shows the privacy-policy screen in landscape and handles its two buttons. Both handlers share
 * one busy flag, so a tap is ignored while either handler is still animating, saving or
 * navigating. Accepting saves a setting, opens the menu and then drops this page from the stack.
 * Reading opens the configured policy address in the browser.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Behaviors;
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Extension;
using RouletteMysteryMaze.Platforms.Android;
using RouletteMysteryMaze.Resources.ConstantValues;
using RouletteMysteryMaze.Services;
using Microsoft.Extensions.Configuration;

namespace RouletteMysteryMaze.Views;

public partial class PrivacyPage : ContentPage
{
    /// <summary>
    /// Set for the whole run of either tap handler, so repeated or overlapping taps do nothing
    /// until the running handler clears it.
    /// </summary>
    private bool _isBusy;
    private INavigation _navigation;
    private SettingsBusinessService _settingsBusinessService;
    private IConfiguration _configuration;
    private MusicService _musicService;
    private OrientationService _orientationService;

    public PrivacyPage(INavigation navigation, SettingsBusinessService settingsBusinessService, IConfiguration configuration, MusicService musicService, OrientationService orientationService)
    {
        InitializeComponent();
        _configuration = configuration;
        _musicService = musicService;
        _navigation = navigation;
        _settingsBusinessService = settingsBusinessService;
        _orientationService = orientationService;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Runs on every appearance, so the page goes back to landscape even when it is shown again
        // later.
        _orientationService.SetLandscape();
    }
    
    private async void AcceptButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy)
        {
            return;
        }

        _isBusy = true;
        _musicService.Vibrate();
        await Task.WhenAll(PrBtn.ScaleTo(0.9, 250, Easing.SpringIn));
        await Task.WhenAll(PrBtn.ScaleTo(1, 250, Easing.SpringIn));
        await _settingsBusinessService.SetValue("isAccepеtedPolicy", "true");
        // The menu is pushed before this page is removed, so the stack always has a page to show,
        // and going back from the menu skips the privacy page.
        await _navigation.PushPageAsync(ServiceProvider.GetService<MenuPage>());
        if (_navigation.NavigationStack.Any(page => page is PrivacyPage))
        {
            _navigation.RemovePage(Navigation.NavigationStack.First(page => page is PrivacyPage));
        }

        _isBusy = false;
    }

    private async void Read_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy)
        {
            return;
        }

        _isBusy = true;
        _musicService.Vibrate();
        await Task.WhenAll(ReadBtn.ScaleTo(0.9, 250, Easing.SpringIn));
        await Task.WhenAll(ReadBtn.ScaleTo(1, 250, Easing.SpringIn));
        // PrivacyUri must hold an absolute URI string, because the Uri constructor throws on null
        // or relative text.
        var url = new Uri(_configuration.GetValue<string>("PrivacyUri"));
        await Browser.Default.OpenAsync(url, BrowserLaunchMode.SystemPreferred);
        _isBusy = false;
    }
}
