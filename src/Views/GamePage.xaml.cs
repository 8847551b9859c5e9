/*
 * Code-behind for the game screen that connects four tappable buttons to the view model and to
 * navigation. Each handler vibrates and then shrinks and restores its button and label. A shared
 * _isBusy flag drops taps that arrive while any handler is still running. The view model's
 * IsCompleted flag picks the mode. When it is true, the theme, level and high score buttons open
 * their pages, and the start button calls StartTapped and runs StartTimer. When it is false, the
 * start button ends play and shows results.
 */
using RouletteMysteryMaze.ViewModels;
using RouletteMysteryMaze.Extension;
using RouletteMysteryMaze.Services;

namespace RouletteMysteryMaze.Views;

public partial class GamePage : ContentPage
{
    private GamePageVM _vm;
    private readonly INavigation _navigation;
    /// <summary>
    /// Gets a new thread on each start; the reference is replaced every time.
    /// </summary>
    private Thread _timerThread;
    private MusicService _musicService;
    /// <summary>
    /// Shared by all four handlers, so a tap on any button while another handler is running is
    /// ignored.
    /// </summary>
    private bool _isBusy;

    public GamePage(GamePageVM vm, INavigation navigation, MusicService musicService)
    {
        _vm = vm;
        _navigation = navigation;
        _musicService = musicService;

        InitializeComponent();
        BindingContext = _vm;
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        await _vm.StartTapped();
        // Leaves the page idle, so the start button takes its start branch and the other buttons
        // can navigate.
        _vm.IsCompleted = true;
        _vm.IsPlay = false;
    }

    private async void ThemeButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy) return; // Если уже в процессе анимации или перехода, ничего не делаем
        _isBusy = true;

        _musicService.Vibrate();
        await Task.WhenAll(
            ThemeBtn.ScaleTo(0.9, 250, Easing.SpringIn),
            ThemeBtnText.ScaleTo(0.9, 250, Easing.SpringIn)
            );
        await Task.WhenAll(
            ThemeBtn.ScaleTo(1, 250, Easing.SpringIn),
            ThemeBtnText.ScaleTo(1, 250, Easing.SpringIn)
            );

        // While a round is in play (IsCompleted false), the tap still animates but does not
        // navigate.
        if (_vm.IsCompleted)
        {
            _vm.IsVisibleResultText = false;
            await _navigation.PushPageAsync(ServiceProvider.GetService<ThemeChangePage>());
        }

        _isBusy = false; // Сбрасываем состояние после выполнения действия
    }

    private async void LevelButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy) return; // Если уже в процессе анимации или перехода, ничего не делаем
        _isBusy = true;

        _musicService.Vibrate();
        await Task.WhenAll(
            LevelBtn.ScaleTo(0.9, 250, Easing.SpringIn),
            LevelBtnText.ScaleTo(0.9, 250, Easing.SpringIn)
            );
        await Task.WhenAll(
            LevelBtn.ScaleTo(1, 250, Easing.SpringIn),
            LevelBtnText.ScaleTo(1, 250, Easing.SpringIn)
            );

        if (_vm.IsCompleted)
        {
            _vm.IsVisibleResultText = false;
            await _navigation.PushPageAsync(ServiceProvider.GetService<LevelPage>());
        }

        _isBusy = false; // Сбрасываем состояние после выполнения действия
    }

    private async void HighScoreButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy) return; // Если уже в процессе анимации или перехода, ничего не делаем
        _isBusy = true;

        _musicService.Vibrate();
        await Task.WhenAll(
            ScoreBtn.ScaleTo(0.9, 250, Easing.SpringIn),
            ScoreBtnText.ScaleTo(0.9, 250, Easing.SpringIn)
            );
        await Task.WhenAll(
            ScoreBtn.ScaleTo(1, 250, Easing.SpringIn),
            ScoreBtnText.ScaleTo(1, 250, Easing.SpringIn)
            );

        if (_vm.IsCompleted)
        {
            _vm.IsVisibleResultText = false;
            await _navigation.PushPageAsync(ServiceProvider.GetService<HighScorePage>());
        }

        _isBusy = false; // Сбрасываем состояние после выполнения действия
    }

    private async void CompleteButton_Tapped(object sender, TappedEventArgs e)
    {
        if (_isBusy) return; // Если уже в процессе анимации или перехода, ничего не делаем
        _isBusy = true;

        _musicService.Vibrate();
        await Task.WhenAll(
            StartBtn.ScaleTo(0.9, 250, Easing.SpringIn),
            StartBtnText.ScaleTo(0.9, 250, Easing.SpringIn)
            );
        await Task.WhenAll(
            StartBtn.ScaleTo(1, 250, Easing.SpringIn),
            StartBtnText.ScaleTo(1, 250, Easing.SpringIn)
            );

        // False means a round is running: stop play, relabel the button "Start" and show the
        // result.
        if (_vm.IsCompleted == false)
        {
            _vm.IsPlay = false;
            _vm.CompleteButtonText = "Start";
            await _vm.ViewResult();
        }
        else
        {
            _vm.IsVisibleResultText = false;
            await _vm.StartTapped();
            _vm.CompleteButtonText = "Complete";
            _vm.IsPlay = true;
            // StartTimer runs on a dedicated thread and is not awaited, so the handler finishes
            // while it runs.
            _timerThread = new(_vm.StartTimer);
            _timerThread.Start();
        }

        // Toggled after either branch, so successive taps alternate between starting and
        // completing.
        _vm.IsCompleted = !_vm.IsCompleted;

        _isBusy = false; // Сбрасываем состояние после выполнения действия
    }
}
