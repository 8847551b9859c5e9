/*
 * Plays the game page through the Phone helper. StartGame seeds settings, taps PlayBtn then
 * StartBtn and hands back the game view model. Pieces are selected by tapping the view built for
 * them, and two selections swap places and count a step. StartBtn, which reads Complete during
 * play, ends the round on the result page and raises the stored win or loss count for the level.
 */
using RouletteMysteryMaze.Models;
using RouletteMysteryMaze.ViewModels;
using RouletteMysteryMaze.Views;

namespace RouletteMysteryMaze.Tests;

public class GameTests
{
    static readonly (string, string) Accepted = ("isAccepеtedPolicy", "true");

    static GamePageVM StartGame(params (string, string)[] settings)
    {
        // Extra settings follow Accepted so a test can pick level or theme; with none, the win
        // test shows the level played is easy.
        Phone.Start([Accepted, .. settings]);
        Phone.Tap("PlayBtn");
        Phone.Tap("StartBtn");
        return (GamePageVM)Phone.TopPage.BindingContext;
    }

    /// <summary>
    /// Taps the view the screen built for that piece, so selection takes the same tap path a user's
    /// finger does.
    /// </summary>
    static void Select(PuzzleBO piece) => Phone.Tap(Phone.ItemView(piece));

    [Fact]
    public void StartLaysOutTheStoredLevelUnsolvedAndRunsTheClock()
    {
        var vm = StartGame(("level", "2"), ("theme", "NeonNightsChallenge"));

        Assert.Equal("Medium", vm.LevelName);
        Assert.Equal("NeonNightsChallenge", vm.ThemeName);
        Assert.Equal(4, ((GridItemsLayout)vm.PuzzleCollectionItemsLayout).Span);
        // Ids 1 to 16 appear once each; comparing the unsorted order checks that the pieces start
        // shuffled.
        Assert.Equal(Enumerable.Range(1, 16), vm.PuzzleCollection.Select(piece => piece.Id).Order());
        Assert.NotEqual(Enumerable.Range(1, 16), vm.PuzzleCollection.Select(piece => piece.Id));
        Assert.Equal("Complete", vm.CompleteButtonText);
        Assert.Equal("Steps 0", vm.StepsText);

        // After 1.6 s on the main looper the clock reads 00:01, so the time text shows whole
        // seconds.
        Android.OS.Looper.MainLooper.RunFor(TimeSpan.FromSeconds(1.6));
        Assert.Equal("Time 00:01", vm.TimeText);
    }

    [Fact]
    public void SelectingTwoPiecesSwapsThemAndCountsAStep()
    {
        var vm = StartGame();
        var first = vm.PuzzleCollection[0];
        var second = vm.PuzzleCollection[1];

        Select(first);
        Assert.True(first.IsSelected);
        // A second tap on the same piece clears its selection with no swap and no step.
        Select(first);
        Assert.False(first.IsSelected);
        Assert.Equal("Steps 0", vm.StepsText);

        Select(first);
        Select(second);
        Assert.Same(second, vm.PuzzleCollection[0]);
        Assert.Same(first, vm.PuzzleCollection[1]);
        Assert.DoesNotContain(vm.PuzzleCollection, piece => piece.IsSelected);
        Assert.Equal("Steps 1", vm.StepsText);
    }

    [Fact]
    public void CompletingASolvedBoardWinsAndCountsAWin()
    {
        var vm = StartGame();
        // Sorts by swaps: for each place whose piece id is not place + 1, the piece with that id
        // is swapped in. If place 0 holds id 3, selecting it and then the piece with id 1 swaps
        // them, and later places never disturb earlier ones.
        for (int place = 0; place < vm.PuzzleCollection.Count; place++)
        {
            if (vm.PuzzleCollection[place].Id != place + 1)
            {
                Select(vm.PuzzleCollection[place]);
                Select(vm.PuzzleCollection.First(piece => piece.Id == place + 1));
            }
        }

        // During play this button reads Complete, so the tap submits the solved board.
        Phone.Tap("StartBtn");

        Assert.IsType<ResultPage>(Phone.TopPage);
        Assert.Equal("You Win", Phone.Text("ResultText"));
        Assert.Equal("1", Phone.Setting("easyWins"));
        Assert.Equal("0", Phone.Setting("easyLoses"));
        Phone.Tap("CloseBtn");
        Assert.IsType<GamePage>(Phone.TopPage);
        // Back on the game page the button reads Start again, ready for a new round.
        Assert.Equal("Start", vm.CompleteButtonText);
    }

    [Fact]
    public void CompletingAnUnsolvedBoardLosesAndCountsALossForTheLevel()
    {
        // Level 3 is left shuffled, so submitting at once loses.
        StartGame(("level", "3"));

        Phone.Tap("StartBtn");

        Assert.Equal("You Lose", Phone.Text("ResultText"));
        Assert.Equal("1", Phone.Setting("hardLoses"));
        Assert.Equal("0", Phone.Setting("hardWins"));
        // The outcome is also kept in the ResultDto service, read here straight from the provider.
        Assert.False(ServiceProvider.GetService<ResultDto>().IsWin);
    }
}
