using RouletteMysteryMaze.Services;

namespace RouletteMysteryMaze.Tests;

public class MusicServiceTests
{
    static readonly (string, string) Accepted = ("isAccepеtedPolicy", "true");

    [Fact]
    public void ATrackPlaysLoopedAtTheStoredVolumeAndPauses()
    {
        Phone.Start(Accepted, ("music", "30"));
        var music = ServiceProvider.GetService<MusicService>();

        // CreatePlayer is awaited while the main looper keeps running; it stops the menu track
        // before the game track is loaded.
        Phone.Await(music.CreatePlayer(Enum.Sound.Game).ContinueWith(_ => true));
        music.PlaySound();
        Assert.True(music.IsPlaying);
        Assert.Contains("[audio] menu.mp3 stopped", Phone.Output.ToString());
        // Stored music 30 becomes volume 0.3; 1668 bytes is the length of the track copied into
        // the player.
        Assert.Contains("[audio] game.mp3 plays (1668 bytes), volume 0.3, looped", Phone.Output.ToString());

        music.PauseSound();
        Assert.False(music.IsPlaying);
        Assert.True(music.AudioPlayerIsNotNull);
    }

    [Fact]
    public void PlaySwitchesToTheGameTrackAndTheMenuSwitchesBack()
    {
        Phone.Start(Accepted);
        Phone.Tap("PlayBtn");
        Assert.EndsWith("[audio] game.mp3 plays (1668 bytes), volume 0.5, looped", Phone.Output.ToString().Trim());

        Phone.Activity.OnBackPressed();
        Phone.Settle();
        Assert.EndsWith("[audio] menu.mp3 plays (1668 bytes), volume 0.5, looped", Phone.Output.ToString().Trim());
    }

    [Fact]
    public void TheActivityPausingAndResumingPausesAndResumesTheMusic()
    {
        Phone.Start(Accepted);
        var music = ServiceProvider.GetService<MusicService>();

        Phone.Activity.PerformPause();
        Assert.False(music.IsPlaying);
        // A second pause in a row must not stop the later resume from playing again.
        Phone.Activity.PerformPause();
        Phone.Activity.PerformResume();
        Assert.True(music.IsPlaying);
    }

    /// <summary>
    /// Vibro 50 gives one 100 ms vibration on the PlayBtn tap; vibro 0 gives none.
    /// </summary>
    [Theory]
    [InlineData("50", "[phone] vibrates 100 ms")]
    [InlineData("0", null)]
    public void ButtonTapsVibrateAsTheVibroSettingSays(string vibro, string expected)
    {
        Phone.Start(Accepted, ("vibro", vibro));

        Phone.Tap("PlayBtn");

        var vibrations = Phone.Output.ToString().Split('\n').Where(line => line.Contains("vibrates")).Select(line => line.Trim());
        Assert.Equal(expected == null ? [] : new[] { expected }, vibrations);
    }
}
