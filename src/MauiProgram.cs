/*
 * Builds the MAUI app: registers the App class, the community toolkit and three fonts, fills the
 * dependency container with pages, view models and services, and merges an embedded
 * appsettings.json into configuration. Android pause and resume events are hooked to pause and
 * continue background music through the MusicService singleton. The registration methods are
 * builder extensions that return the same builder, so they chain.
 */
using System.Reflection;
using CommunityToolkit.Maui;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.LifecycleEvents;
using Plugin.Maui.Audio;
using RouletteMysteryMaze.Models;
using RouletteMysteryMaze.Platforms.Android;
using RouletteMysteryMaze.Services;
using RouletteMysteryMaze.ViewModels;
using RouletteMysteryMaze.Views;
namespace RouletteMysteryMaze;

public static class MauiProgram
{
	public static MauiApp CreateMauiApp()
	{
        var builder = MauiApp.CreateBuilder();
        builder
			.UseMauiApp<App>()
			.UseMauiCommunityToolkit()
			.ConfigureFonts(fonts =>
			{
				// The second argument is the alias that styles and XAML refer to.
				fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
				fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
				fonts.AddFont("Limelight-Regular.ttf", "Limelight");
			});

		builder.RegisterService().RegisterBusinessServices().RegisterDto().RegisterViewAndViewModels();

        // Manifest resource names are the root namespace plus the file name, so the JSON must be
        // built as an embedded resource.
        using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("RouletteMysteryMaze.appsettings.json");
        var config = new ConfigurationBuilder()
            .AddJsonStream(stream)
            .Build();
        builder.Configuration.AddConfiguration(config);

        // Each AddAndroid call registers one handler: the first for pause, the second for resume.
        builder.ConfigureLifecycleEvents(AppLifecycle =>
        {
            AppLifecycle.AddAndroid(android =>
            {
                android.OnPause(activity =>
                {
                    PauseMusic();
                });
            }).AddAndroid(android =>
            {
                android.OnResume(activity =>
                {
                    ContinueMusic();
                });
            });
        });
 
        return builder.Build();
	}

    private static void PauseMusic()
    {
        try
        {
            var musicService = Services.ServiceProvider.GetService<MusicService>();
            // Comparing to true also covers a null service, which simply skips the pause.
            if (musicService?.IsPlaying == true)
            {
                musicService.PauseSound();
            }
        }
        catch (Exception)
        {
            // Services yoksa veya hata varsa sessizce geç
        }
    }

    private static void ContinueMusic()
    {
        try
        {
            var musicService = Services.ServiceProvider.GetService<MusicService>();
            // Playback resumes only when the service resolved and an audio player already exists.
            if (musicService != null && musicService.AudioPlayerIsNotNull)
            {
                musicService.PlaySound();
            }
        }
        catch (Exception)
        {
            // Services yoksa veya hata varsa sessizce geç
        }
    }

    /// <summary>
    /// Pages are transient, so each resolve builds a new page, while the view models and ResultDto
    /// are singletons whose state carries over between page instances.
    /// </summary>
    public static MauiAppBuilder RegisterViewAndViewModels(this MauiAppBuilder builder)
    {
        builder.Services.AddTransient<LoadingPage>();

        builder.Services.AddTransient<PrivacyPage>();
        
        builder.Services.AddTransient<MenuPage>();

        builder.Services.AddTransient<SettingsPage>();
        builder.Services.AddSingleton<SettingsPageVM>();

        builder.Services.AddTransient<ThemeChangePage>();
        builder.Services.AddSingleton<ThemeChangePageVM>();

        builder.Services.AddTransient<LevelPage>();
        builder.Services.AddSingleton<LevelPageVM>();

        builder.Services.AddTransient<HighScorePage>();
        builder.Services.AddSingleton<HighScorePageVM>();

        builder.Services.AddTransient<GamePage>();
        builder.Services.AddSingleton<GamePageVM>();

        builder.Services.AddTransient<ResultPage>();
        builder.Services.AddSingleton<ResultDto>();

        return builder;
    }

    public static MauiAppBuilder RegisterDto(this MauiAppBuilder builder)
    {
        return builder;
    }

    public static MauiAppBuilder RegisterService(this MauiAppBuilder builder)
    {
        // The same NavigationPage instance is registered both as itself and through its
        // INavigation, so App's root page and every INavigation consumer share one navigation
        // stack.
        var navigationPage = new NavigationPage();
        builder.Services.AddSingleton<NavigationPage>(navigationPage);
        builder.Services.AddSingleton<INavigation>(navigationPage.Navigation);
        // The plugin's shared AudioManager.Current is registered so that resolving IAudioManager
        // yields that same instance.
        builder.Services.AddSingleton<IAudioManager>(AudioManager.Current);
        builder.Services.AddSingleton<MusicService>();
        builder.Services.AddSingleton<OrientationService>(); // Android özel servis
        return builder;
    }

    public static MauiAppBuilder RegisterBusinessServices(this MauiAppBuilder builder)
    {
        builder.Services.AddScoped<BLL.SettingsBusinessService>();
        return builder;
    }
}
