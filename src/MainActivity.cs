/*
 * Configures the Android launcher activity: landscape only, single-top launch, and kept alive
 * across size, orientation, density and UI-mode changes instead of being recreated. On creation
 * and on each resume it hides the status and navigation bars in sticky immersive mode, lets
 * content extend past the window limits, and on API 28 and later lays out into short-edge display
 * cutouts.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Core.Content;

namespace RouletteMysteryMaze;

[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density, ScreenOrientation = ScreenOrientation.Landscape, LaunchMode = LaunchMode.SingleTop)]
public class MainActivity : MauiAppCompatActivity
{
    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        
        // Without a window there is nothing to style, so the rest is skipped.
        if(this.Window == null) return;
        
        this.Window.AddFlags(WindowManagerFlags.LayoutNoLimits);
        // The binding types SystemUiVisibility as StatusBarVisibility, so the combined
        // SystemUiFlags value is cast to it.
        this.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.Fullscreen | SystemUiFlags.HideNavigation | SystemUiFlags.LayoutStable | SystemUiFlags.LayoutHideNavigation | SystemUiFlags.LayoutFullscreen | SystemUiFlags.ImmersiveSticky);
        // The cutout mode exists only from API 28 (P); on older devices it is skipped.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
        {
            this.Window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
        }
    }

    protected override void OnResume()
    {
        base.OnResume();

        if(this.Window == null) return;
        
        // The system can clear these visibility flags while the activity is in the background, so
        // they are applied again on every resume.
        this.Window.AddFlags(WindowManagerFlags.LayoutNoLimits);
        this.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.Fullscreen | SystemUiFlags.HideNavigation | SystemUiFlags.LayoutStable | SystemUiFlags.LayoutHideNavigation | SystemUiFlags.LayoutFullscreen | SystemUiFlags.ImmersiveSticky);
        if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
        {
            this.Window.Attributes.LayoutInDisplayCutoutMode = LayoutInDisplayCutoutMode.ShortEdges;
        }
    }
}
