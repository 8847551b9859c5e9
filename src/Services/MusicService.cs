using Plugin.Maui.Audio;
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Enum;

namespace RouletteMysteryMaze.Services;

/// <summary>
/// One looping track at a time, at the volume of the "music" setting, and the button vibration of
/// the "vibro" setting. Both settings run from "0" to "100".
/// </summary>
public class MusicService
{
    private readonly IAudioManager _audioManager;
    private readonly SettingsBusinessService _settingsBusinessService;
    private IAudioPlayer _audioPlayer;

    public MusicService(IAudioManager audioManager, SettingsBusinessService settingsBusinessService)
    {
        _audioManager = audioManager;
        _settingsBusinessService = settingsBusinessService;
    }

    public bool IsPlaying => _audioPlayer?.IsPlaying == true;

    public bool AudioPlayerIsNotNull => _audioPlayer != null;

    /// <summary>
    /// Replaces the current player, which stops, with one for the track; PlaySound starts it.
    /// </summary>
    public async Task CreatePlayer(Sound sound)
    {
        var track = await FileSystem.OpenAppPackageFileAsync(sound == Sound.Menu ? "menu.mp3" : "game.mp3");
        var music = await _settingsBusinessService.GetValue("music");

        _audioPlayer?.Stop();
        _audioPlayer?.Dispose();
        _audioPlayer = _audioManager.CreatePlayer(track);
        _audioPlayer.Loop = true;
        SetVolume(music);
    }

    public void PlaySound() => _audioPlayer?.Play();

    public void PauseSound() => _audioPlayer?.Pause();

    public void SetVolume(string music)
    {
        if (_audioPlayer != null)
            _audioPlayer.Volume = int.Parse(music) / 100.0;
    }

    /// <summary>
    /// Full strength ("100") vibrates for 200 ms; "0" does not vibrate.
    /// </summary>
    public async void Vibrate()
    {
        var vibro = int.Parse(await _settingsBusinessService.GetValue("vibro"));
        if (vibro > 0)
            Vibration.Default.Vibrate(TimeSpan.FromMilliseconds(2 * vibro));
    }
}
