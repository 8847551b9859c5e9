// Stand-in for the Android API (Mono.Android): only the types and members that MainActivity.cs,
// MainApplication.cs, OrientationService.cs and Resource.designer.cs name. What the phone would do
// with them is printed as a line.
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
        TransferGlobalRef
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string? Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    public class Application
    {
        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public virtual void OnCreate()
        {
        }
    }

    public class Activity
    {
        ScreenOrientation _requestedOrientation;

        public Android.Views.Window? Window { get; } = new();

        /// <summary>
        /// This stub only stores the value and prints a line; on Android, setting it turns the
        /// activity's screen to that orientation.
        /// </summary>
        public ScreenOrientation RequestedOrientation
        {
            get => _requestedOrientation;
            set
            {
                _requestedOrientation = value;
                Console.WriteLine($"[phone] orientation requested: {value}");
            }
        }

        protected virtual void OnCreate(Bundle? savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        // Android 12 and later move a launcher activity to the background on back.
        public virtual void OnBackPressed() => Console.WriteLine("[phone] the app goes to the background");

        // What Android's ActivityThread calls; the callbacks themselves are protected.
        public void PerformCreate(Bundle? savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformResume() => OnResume();

        public void PerformPause() => OnPause();
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        Density = 0x1000
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    public enum LaunchMode
    {
        Multiple,
        SingleTop,
        SingleTask,
        SingleInstance
    }
}

namespace Android.OS
{
    public sealed class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        P = 28,
        UpsideDownCake = 34
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at 34 in this stub; on Android SdkInt is the API level of the running device.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }
}

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        LayoutNoLimits = 0x200
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0
    }

    [Flags]
    public enum SystemUiFlags
    {
        LayoutStable = 0x100,
        LayoutHideNavigation = 0x200,
        LayoutFullscreen = 0x400,
        HideNavigation = 0x2,
        Fullscreen = 0x4,
        ImmersiveSticky = 0x1000
    }

    public enum LayoutInDisplayCutoutMode
    {
        Default,
        ShortEdges,
        Never
    }

    public class View
    {
        /// <summary>
        /// A plain stored value in this stub; on Android, setting it on the decor view changes the
        /// system bars.
        /// </summary>
        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class WindowManagerLayoutParams
    {
        public LayoutInDisplayCutoutMode LayoutInDisplayCutoutMode { get; set; }
    }

    public class Window
    {
        public WindowManagerFlags Flags { get; private set; }

        public View DecorView { get; } = new();

        public WindowManagerLayoutParams Attributes { get; } = new();

        /// <summary>
        /// This stub only records the flags; a real Android Window also applies them to the screen.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
    }
}

namespace Android.Widget
{
    public class Toast
    {
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
    }
}

namespace _Microsoft.Android.Resource.Designer
{
    public class ResourceConstant
    {
    }
}
