/*
 * Settings screen that binds its view model and, on a close tap, vibrates, animates the button and
 * pops itself from the injected navigation.
 */
using RouletteMysteryMaze.Services;
using RouletteMysteryMaze.ViewModels;

namespace RouletteMysteryMaze.Views;

public partial class SettingsPage : ContentPage
{
    public SettingsPage(SettingsPageVM vm, INavigation navigation, MusicService musicService)
    {
        _vm = vm;
        _navigation = navigation;
        _musicService = musicService;
        InitializeComponent();

        BindingContext = _vm;
    }

    private async void CloseButton_Tapped(object sender, TappedEventArgs e)
    {
        // Drops repeat taps until the animation and PopAsync finish.
        if (_isBusy)
        {
            return;
        }
        _isBusy = true;
        _musicService.Vibrate();

        // The button and its text shrink to 0.9 and then return to 1, 250 ms each, which delays
        // the pop by about half a second.
        await Task.WhenAll(
            CloseBtn.ScaleTo(0.9, 250, Easing.SpringIn),
            CloseBtnText.ScaleTo(0.9, 250, Easing.SpringIn)
        );
        await Task.WhenAll(
            CloseBtn.ScaleTo(1, 250, Easing.SpringIn),
            CloseBtnText.ScaleTo(1, 250, Easing.SpringIn)
        );

        await _navigation.PopAsync();
        _isBusy = false;
    }

    private bool _isBusy;
    private SettingsPageVM _vm;
    private INavigation _navigation;
    private MusicService _musicService;
}
