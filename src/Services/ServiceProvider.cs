namespace RouletteMysteryMaze.Services;

/// <summary>
/// Resolves from the running app's services, for code that is not built by dependency injection.
/// </summary>
public static class ServiceProvider
{
    public static T GetService<T>() => IPlatformApplication.Current.Services.GetService<T>();
}
