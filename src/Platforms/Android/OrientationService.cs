/*
 * Forces the Android activity into landscape or portrait by setting its requested orientation.
 * Each call replaces the previous request and acts on whatever Platform.CurrentActivity returns at
 * that moment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Maui.ApplicationModel;

namespace RouletteMysteryMaze.Platforms.Android;

public class OrientationService
{
    public void SetLandscape()
    {
        Platform.CurrentActivity.RequestedOrientation = ScreenOrientation.Landscape;
    }
    
    public void SetPortrait()
    {
        Platform.CurrentActivity.RequestedOrientation = ScreenOrientation.Portrait;
    }
}
