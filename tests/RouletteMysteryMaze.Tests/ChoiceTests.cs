/*
 * Drives the theme, level, high-score and settings pages through the Phone helper, tapping as a
 * user would. Each test checks both the value stored in settings and what the page, or the game
 * page opened afterwards, shows from it. Every test starts on a fresh data folder with the
 * Accepted pair stored, so PlayBtn and SetBtn can be tapped at once.
 */
using RouletteMysteryMaze.ViewModels;
using RouletteMysteryMaze.Views;

namespace RouletteMysteryMaze.Tests;

public class ChoiceTests
{
    static readonly (string, string) Accepted = ("isAccepеtedPolicy", "true");

    [Fact]
    public void AnArrowOnTheThemePageStoresTheNextThemeAndTheGameShowsIt()
    {
        Phone.Start(Accepted);
        Phone.Tap("PlayBtn");
        Phone.Tap("ThemeBtn");

        // Numbered taps count tappable elements in the order the screen prints them, and this file
        // takes number 2 for the right arrow and 1 for the left, so a tappable element added ahead
        // of them on a page shifts what these taps hit.
        Phone.Tap(2); // right arrow

        Assert.Equal("TimelessTreasures", Phone.Setting("theme"));
        // One step right from the default theme lights the second indicator, Ellipse2, with the on
        // image.
        Assert.Equal("themeellipseon.png", ((FileImageSource)Phone.TopPage.FindByName<Image>("Ellipse2").Source).File);
        Phone.Tap("CloseBtn");
        // Closing returns to the game page, whose view model must show the theme that was stored,
        // not one kept by the theme page.
        Assert.Equal("TimelessTreasures", ((GamePageVM)Phone.TopPage.BindingContext).ThemeName);
    }

    [Fact]
    public void ArrowsOnTheLevelPageStoreTheLevelAndTheGameLaysItOut()
    {
        Phone.Start(Accepted);
        Phone.Tap("PlayBtn");
        Phone.Tap("LevelBtn");

        Phone.Tap(2); // right arrow
        Phone.Tap(2);
        Phone.Tap(2);

        // The level is read back through the settings service, so this checks the stored value,
        // not only the page's own state.
        Assert.Equal("3", Phone.Setting("level"));
        Assert.Equal("Hard", ((LevelPageVM)Phone.TopPage.BindingContext).LevelName);
        Phone.Tap("CloseBtn");
        Phone.Tap("StartBtn");
        var vm = (GamePageVM)Phone.TopPage.BindingContext;
        Assert.Equal("Hard", vm.LevelName);
        // Hard lays out 25 pieces, against 16 on a span of 4 for Medium in GameTests.
        Assert.Equal(25, vm.PuzzleCollection.Count);
    }

    [Fact]
    public void TheHighScorePageShowsEachLevelsWinsLossesAndWinRate()
    {
        // Seeded counts: Medium has 2 wins and no losses, 2 of 2 gives 100%; Hard has 1 win and 3
        // losses, 1 of 4 gives 25%; Easy has nothing stored and shows 0%. The page opens on Medium
        // because level 2 is stored.
        Phone.Start(Accepted, ("level", "2"), ("mediumWins", "2"), ("hardWins", "1"), ("hardLoses", "3"));
        Phone.Tap("PlayBtn");
        Phone.Tap("ScoreBtn");

        Assert.Equal(("Level Medium", "Wins 2", "Loses 0", "100%"), Shown());
        Phone.Tap(2); // right arrow
        Assert.Equal(("Level Hard", "Wins 1", "Loses 3", "25%"), Shown());
        // Two left taps from Hard go back through Medium to Easy.
        Phone.Tap(1); // left arrow
        Phone.Tap(1);
        Assert.Equal(("Level Easy", "Wins 0", "Loses 0", "0%"), Shown());

        static (string, string, string, string) Shown() =>
            (Phone.Text("LevelText"), Phone.Text("WinsText"), Phone.Text("LosesText"), Phone.Text("WinRateText"));
    }

    [Fact]
    public void ATappedSettingsBarIsStoredRecolouredAndSetsTheVolume()
    {
        Phone.Start(Accepted);
        Phone.Tap("SetBtn");
        var vm = (SettingsPageVM)Phone.TopPage.BindingContext;

        // The bar at index 3 stores music 30, which the player takes as volume 0.3; the vibro bar
        // at index 0 stores 0.
        Phone.Tap(Phone.ItemView(vm.SoundScaleCollection[3]));
        Phone.Tap(Phone.ItemView(vm.VibroScaleCollection[0]));

        Assert.Equal("30", Phone.Setting("music"));
        Assert.Equal("0", Phone.Setting("vibro"));
        Assert.Contains("[audio] menu.mp3 volume 0.3", Phone.Output.ToString());
        Phone.Tap("CloseBtn");
        Phone.Tap("SetBtn");
        // Read after closing and reopening the page: with music 30 the bars at indices 1 to 3 are
        // white and indices 0 and 4 are not, and no vibro bar is white at 0.
        Assert.Equal([false, true, true, true, false], vm.SoundScaleCollection.Take(5).Select(bar => bar.Color == Colors.White));
        Assert.DoesNotContain(vm.VibroScaleCollection, bar => bar.Color == Colors.White);
    }
}
