// Stand-in for Plugin.Maui.Audio (not served by NuGet here). There is no sound device: a player
// holds its track's bytes and keeps the state a real one would have (playing, volume, loop), and
// the phone prints each change of it.
namespace Plugin.Maui.Audio;

public interface IAudioManager
{
    IAudioPlayer CreatePlayer(Stream audioStream);
}

public interface IAudioPlayer : IDisposable
{
    bool IsPlaying { get; }
    double Volume { get; set; }
    bool Loop { get; set; }
    void Play();
    void Pause();
    void Stop();
}

public class AudioManager : IAudioManager
{
    public static IAudioManager Current { get; } = new AudioManager();

    public IAudioPlayer CreatePlayer(Stream audioStream) => new AudioPlayer(audioStream);
}

class AudioPlayer : IAudioPlayer
{
    readonly string _name;
    readonly byte[] _track;
    double _volume = 1;

    public AudioPlayer(Stream audioStream)
    {
        _name = Path.GetFileName((audioStream as FileStream)?.Name) ?? "a track";
        using var copy = new MemoryStream();
        audioStream.CopyTo(copy);
        _track = copy.ToArray();
    }

    public bool IsPlaying { get; private set; }

    public bool Loop { get; set; }

    public double Volume
    {
        get => _volume;
        set
        {
            _volume = Math.Clamp(value, 0, 1);
            if (IsPlaying)
                Console.WriteLine($"[audio] {_name} volume {_volume:0.##}");
        }
    }

    public void Play()
    {
        IsPlaying = true;
        Console.WriteLine($"[audio] {_name} plays ({_track.Length} bytes), volume {Volume:0.##}{(Loop ? ", looped" : "")}");
    }

    public void Pause()
    {
        IsPlaying = false;
        Console.WriteLine($"[audio] {_name} paused");
    }

    public void Stop()
    {
        IsPlaying = false;
        Console.WriteLine($"[audio] {_name} stopped");
    }

    public void Dispose() => IsPlaying = false;
}
