using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Extension;
using RouletteMysteryMaze.Models;
using RouletteMysteryMaze.Resources.ConstantValues;
using RouletteMysteryMaze.Views;

namespace RouletteMysteryMaze.ViewModels;

/// <summary>
/// The puzzle: N x N pieces of the stored theme's picture (N = 3, 4, 5 for level 1, 2, 3); a piece's
/// Id is the place where it belongs, so the board is solved when every Id stands at its place.
/// </summary>
public partial class GamePageVM : PageBaseViewModel
{
    private readonly SettingsBusinessService _settingsBusinessService;
    private readonly ResultDto _resultDto;
    private PuzzleBO _selectedPuzzle;
    private string _level;
    private int _steps;
    private int _seconds;
    private int _game;

    [ObservableProperty]
    private ImageSource _backgroundImage;
    [ObservableProperty]
    private string _themeName;
    [ObservableProperty]
    private string _levelName;
    [ObservableProperty]
    private ImageSource _completedPuzzleImage;
    [ObservableProperty]
    private bool _isCompleted;
    [ObservableProperty]
    private bool _isPlay;
    [ObservableProperty]
    private ObservableCollection<PuzzleBO> _puzzleCollection;
    [ObservableProperty]
    private IItemsLayout _puzzleCollectionItemsLayout;
    [ObservableProperty]
    private string _stepsText;
    [ObservableProperty]
    private string _timeText;
    [ObservableProperty]
    private string _completeButtonText = "Start";
    [ObservableProperty]
    private bool _isVisibleResultText;

    public GamePageVM(INavigation navigation, SettingsBusinessService settingsBusinessService, ResultDto resultDto) : base(navigation)
    {
        _settingsBusinessService = settingsBusinessService;
        _resultDto = resultDto;
    }

    /// <summary>
    /// A game left unfinished ends when the page is opened again.
    /// </summary>
    public override Task Init()
    {
        CompleteButtonText = "Start";
        return Task.CompletedTask;
    }

    /// <summary>
    /// Lays out the stored theme and level in a shuffled, unsolved order; steps and clock start at zero.
    /// </summary>
    public async Task StartTapped()
    {
        var theme = await _settingsBusinessService.GetValue("theme");
        _level = await _settingsBusinessService.GetValue("level");

        int size;
        switch (_level)
        {
            case "2":
                size = 4;
                LevelName = "Medium";
                PuzzleCollectionItemsLayout = ConstantObject.MediumPuzzleIL;
                break;
            case "3":
                size = 5;
                LevelName = "Hard";
                PuzzleCollectionItemsLayout = ConstantObject.HardPuzzleIL;
                break;
            default:
                size = 3;
                LevelName = "Easy";
                PuzzleCollectionItemsLayout = ConstantObject.EasyPuzzleIL;
                break;
        }

        ThemeName = theme;
        BackgroundImage = $"{theme.ToLowerInvariant()}background.png";
        CompletedPuzzleImage = $"{theme.ToLowerInvariant()}completed.png";

        var pieces = Enumerable.Range(1, size * size)
            .Select(id => new PuzzleBO
            {
                Id = id,
                Image = $"{theme.ToLowerInvariant()}{LevelName.ToLowerInvariant()}{id}.png",
                SelectPuzzle = SelectPuzzleCommand
            })
            .ToArray();
        do
        {
            Random.Shared.Shuffle(pieces);
        }
        while (IsSolved(pieces));

        PuzzleCollection = new ObservableCollection<PuzzleBO>(pieces);
        _selectedPuzzle = null;
        _steps = 0;
        _seconds = 0;
        _game++;
        StepsText = $"Steps {_steps}";
        TimeText = $"Time {_seconds / 60:00}:{_seconds % 60:00}";
    }

    /// <summary>
    /// Runs on the page's own thread: one second more each second while this game is played.
    /// </summary>
    public void StartTimer()
    {
        var game = _game;
        while (true)
        {
            Thread.Sleep(1000);
            if (!IsPlay || game != _game)
            {
                return;
            }
            _seconds++;
            TimeText = $"Time {_seconds / 60:00}:{_seconds % 60:00}";
        }
    }

    /// <summary>
    /// Judges the board, counts the result for the level and opens the result page.
    /// </summary>
    public async Task ViewResult()
    {
        _resultDto.IsWin = IsSolved(PuzzleCollection);
        _resultDto.Time = $"{_seconds / 60:00}:{_seconds % 60:00}";
        _resultDto.Steps = _steps.ToString();

        var key = _level switch
        {
            "2" => "medium",
            "3" => "hard",
            _ => "easy"
        } + (_resultDto.IsWin ? "Wins" : "Loses");
        var count = int.Parse(await _settingsBusinessService.GetValue(key));
        await _settingsBusinessService.SetValue(key, (count + 1).ToString());

        await Navigation.PushPageAsync(ServiceProvider.GetService<ResultPage>());
    }

    /// <summary>
    /// The first piece tapped is selected; tapping it again unselects it; tapping another swaps the two.
    /// </summary>
    [RelayCommand]
    private void SelectPuzzle(int id)
    {
        if (!IsPlay)
        {
            return;
        }

        var puzzle = PuzzleCollection.First(piece => piece.Id == id);
        if (_selectedPuzzle == null)
        {
            puzzle.IsSelected = true;
            _selectedPuzzle = puzzle;
        }
        else if (_selectedPuzzle == puzzle)
        {
            puzzle.IsSelected = false;
            _selectedPuzzle = null;
        }
        else
        {
            var first = PuzzleCollection.IndexOf(_selectedPuzzle);
            var second = PuzzleCollection.IndexOf(puzzle);
            PuzzleCollection[first] = puzzle;
            PuzzleCollection[second] = _selectedPuzzle;
            _selectedPuzzle.IsSelected = false;
            _selectedPuzzle = null;
            _steps++;
            StepsText = $"Steps {_steps}";
        }
    }

    private static bool IsSolved(IEnumerable<PuzzleBO> pieces) => pieces.Select((piece, place) => piece.Id == place + 1).All(inPlace => inPlace);
}
