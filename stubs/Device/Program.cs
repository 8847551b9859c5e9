// The start: a console program playing the phone. It launches the app as Android does, prints the
// screen as text and reads commands, one a line: tap N, back, pause, resume, wait S, quit.
using Android.App;
using Android.OS;
using Device;

var dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".roulettemysterymaze");
for (int i = 0; i < args.Length - 1; i++)
{
    if (args[i] == "--data")
        dataDirectory = Path.GetFullPath(args[i + 1]);
}

AppDomain.CurrentDomain.ProcessExit += (_, _) => Console.WriteLine("[phone] process exits");
Console.WriteLine($"[phone] app data in {dataDirectory}");
var activity = ActivityThread.Launch(typeof(RouletteMysteryMaze.MainApplication).Assembly, dataDirectory);
var looper = Looper.MainLooper!;
Screen.Print(Console.Out);

while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words)
    {
        case ["tap", var number] when int.TryParse(number, out var n) && n >= 1 && n <= Screen.Tappable.Count:
            Screen.Tap(Screen.Tappable[n - 1]);
            break;
        case ["back"]:
            activity.OnBackPressed();
            break;
        case ["pause"]:
            activity.PerformPause();
            break;
        case ["resume"]:
            activity.PerformResume();
            break;
        case ["wait", var seconds] when double.TryParse(seconds, out var s) && s >= 0:
            looper.RunFor(TimeSpan.FromSeconds(s));
            break;
        case ["quit"]:
            Environment.Exit(0);
            break;
        case []:
            continue;
        default:
            Console.WriteLine("commands: tap N, back, pause, resume, wait S, quit");
            continue;
    }
    looper.RunUntilIdle();
    Screen.Print(Console.Out);
}
Environment.Exit(0);
