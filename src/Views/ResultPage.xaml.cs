/*
 * Shows a win or lose message chosen from the result passed in. When the close button is tapped,
 * it plays a short press animation and then returns to the previous page.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Behaviors;
using RouletteMysteryMaze.Models;
using RouletteMysteryMaze.Resources.ConstantValues;
using RouletteMysteryMaze.Services;

namespace RouletteMysteryMaze.Views;

public partial class ResultPage : ContentPage
{
    private bool _isBusy;
    private INavigation _navigation;
    private MusicService _musicService;
    private ResultDto _resultDto;
    
    public ResultPage(INavigation navigation, ResultDto dto, MusicService musicService)
    {
        InitializeComponent();
        _navigation = navigation;
        _resultDto = dto;
        _musicService = musicService;
        
        // Only IsWin is read here. The message is fixed when the page is built, even though the
        // result is also kept in a field.
        if (dto.IsWin)
        {
            ResultText.Text = "You Win";
        }
        else
        {
            ResultText.Text = "You Lose";    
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
        // The button and its label scale together, 250 ms down and then 250 ms up, so the text
        // shrinks along with its background.
        await Task.WhenAll(
            CloseBtn.ScaleTo(0.9, 250, Easing.SpringIn),
            CloseBtnText.ScaleTo(0.9, 250, Easing.SpringIn)
        );
        await Task.WhenAll(
            CloseBtn.ScaleTo(1, 250, Easing.SpringIn),
            CloseBtnText.ScaleTo(1, 250, Easing.SpringIn)
        );
        // The busy flag is cleared only after the pop finishes, so taps during the page transition
        // are ignored.
        await _navigation.PopAsync();
        _isBusy = false;
    }
}
