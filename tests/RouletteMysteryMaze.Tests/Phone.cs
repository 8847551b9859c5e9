using System.Reflection;
using Android.App;
using Android.OS;
using Device;
using RouletteMysteryMaze;
using RouletteMysteryMaze.BLL;
using RouletteMysteryMaze.Models;
using RouletteMysteryMaze.Models.Entities;
using SQLite;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RouletteMysteryMaze.Tests;

/// <summary>
/// Starts the app on the phone stand-in, as the Device program does, and drives it from the test's
/// thread, which becomes the app's main thread.
/// </summary>
public static class Phone
{
    public static StringWriter Output { get; private set; }

    public static Activity Activity { get; private set; }

    public static Page TopPage => Screen.TopPage;

    /// <summary>
    /// A start on a fresh data folder holding the given settings. Each start stands for a new process,
    /// so the database connection that the last one kept open is let go.
    /// </summary>
    public static Activity Start(params (string Key, string Value)[] settings) => Start(Directory.CreateTempSubdirectory().FullName, settings);

    public static Activity Start(string dataDirectory, params (string Key, string Value)[] settings)
    {
        typeof(DBContext).GetField("_database", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
        using (var database = new SQLiteConnection(Path.Combine(dataDirectory, "internal.db")))
        {
            database.CreateTable<Settings>();
            foreach (var (key, value) in settings)
                database.Insert(new Settings { Key = key, Value = value });
        }

        Output = new StringWriter();
        Console.SetOut(Output);
        Activity = ActivityThread.Launch(typeof(MainApplication).Assembly, dataDirectory);
        return Activity;
    }

    /// <summary>Taps the element of that name on the top page, or the element itself, and lets the app settle.</summary>
    public static void Tap(string name) => Tap(TopPage.FindByName<View>(name));

    /// <summary>Taps the element that the screen numbers so.</summary>
    public static void Tap(int number)
    {
        Screen.Print(TextWriter.Null);
        Tap(Screen.Tappable[number - 1]);
    }

    public static void Tap(View view)
    {
        Screen.Tap(view);
        Settle();
    }

    /// <summary>The elements built for the items of the top page's collections, as the screen shows them.</summary>
    public static View ItemView(object item)
    {
        Screen.Print(TextWriter.Null);
        return Screen.Tappable.First(view => view.BindingContext == item);
    }

    public static string Text(string name) => TopPage.FindByName<Label>(name).Text;

    public static void Settle() => Looper.MainLooper.RunUntilIdle();

    /// <summary>Waits for an app task while the main thread goes on running.</summary>
    public static T Await<T>(Task<T> task)
    {
        while (!task.IsCompleted)
            Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(10));
        return task.Result;
    }

    public static string Setting(string key) => Await(ServiceProvider.GetService<SettingsBusinessService>().GetValue(key));
}
