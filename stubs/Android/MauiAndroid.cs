// Stand-in for MAUI's Android layer (the part of Microsoft.Maui that only the Android build has):
// MauiApplication, MauiAppCompatActivity, the Android lifecycle events and Platform.CurrentActivity.
using Android.App;
using Android.OS;
using Android.Runtime;
using Microsoft.Maui.Animations;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.LifecycleEvents;

namespace Microsoft.Maui
{
    public abstract class MauiApplication : Android.App.Application, IPlatformApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
            IPlatformApplication.Current = this;
        }

        public IServiceProvider Services { get; private set; } = null!;

        public IApplication Application { get; private set; } = null!;

        protected abstract MauiApp CreateMauiApp();

        public override void OnCreate()
        {
            Services = CreateMauiApp().Services;
            Application = Services.GetRequiredService<IApplication>();
            base.OnCreate();
        }
    }

    public class MauiAppCompatActivity : Activity
    {
        Microsoft.Maui.Controls.Window? _window;

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ApplicationModel.Platform.CurrentActivity = this;

            var services = IPlatformApplication.Current!.Services;
            var context = new MauiContext(new WindowServices(services, new AnimationManager(new LooperTicker())));
            // This stub creates the window and raises Created and Activated straight away, with no
            // native window or content view; MAUI's activity builds both.
            _window = (Microsoft.Maui.Controls.Window)IPlatformApplication.Current.Application.CreateWindow(new ActivationState(context));
            _window.Handler = new WindowHandlerStandIn();
            _window.Handler.SetMauiContext(context);
            ((IWindow)_window).Created();
            ((IWindow)_window).Activated();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // This stub raises only OnResume and OnPause; MAUI's activity also raises OnCreate,
            // OnStart, OnStop, OnDestroy and more.
            Invoke<AndroidLifecycle.OnResume>(del => del(this));
        }

        protected override void OnPause()
        {
            base.OnPause();
            Invoke<AndroidLifecycle.OnPause>(del => del(this));
        }

        public override void OnBackPressed()
        {
            if (_window == null || !((IWindow)_window).BackButtonClicked())
                base.OnBackPressed();
        }

        static void Invoke<TDelegate>(Action<TDelegate> action) where TDelegate : Delegate
        {
            var lifecycle = IPlatformApplication.Current!.Services.GetService<ILifecycleEventService>();
            foreach (var del in lifecycle?.GetEventDelegates<TDelegate>(typeof(TDelegate).Name) ?? [])
                action(del);
        }

        // The window's services: the app's, with an animation manager that ticks on the main looper.
        sealed class WindowServices(IServiceProvider services, IAnimationManager animationManager) : IServiceProvider
        {
            public object? GetService(Type serviceType) =>
                serviceType == typeof(IAnimationManager) ? animationManager : services.GetService(serviceType);
        }

        // The window has no platform view here; the handler only carries the window's MauiContext.
        sealed class WindowHandlerStandIn() : ElementHandler<IWindow, object>(new PropertyMapper<IWindow, WindowHandlerStandIn>())
        {
            protected override object CreatePlatformElement() => new();
        }
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    public static class PlatformCurrentActivity
    {
        static Activity? s_currentActivity;

        extension(Platform)
        {
            // A settable static that only this stub's activity sets; in MAUI, CurrentActivity is
            // read-only and follows the activity lifecycle.
            public static Activity? CurrentActivity
            {
                get => s_currentActivity;
                set => s_currentActivity = value;
            }
        }
    }
}

namespace Microsoft.Maui.LifecycleEvents
{
    public interface IAndroidLifecycleBuilder : ILifecycleBuilder
    {
    }

    /// <summary>
    /// This stub has only two delegates; MAUI's AndroidLifecycle defines many more activity events.
    /// </summary>
    public static class AndroidLifecycle
    {
        public delegate void OnPause(Activity activity);

        public delegate void OnResume(Activity activity);
    }

    public static class AndroidLifecycleExtensions
    {
        public static ILifecycleBuilder AddAndroid(this ILifecycleBuilder builder, Action<IAndroidLifecycleBuilder> configureDelegate)
        {
            configureDelegate(new AndroidLifecycleBuilder(builder));
            return builder;
        }

        public static IAndroidLifecycleBuilder OnPause(this IAndroidLifecycleBuilder lifecycle, AndroidLifecycle.OnPause del)
        {
            lifecycle.AddEvent(nameof(AndroidLifecycle.OnPause), del);
            return lifecycle;
        }

        public static IAndroidLifecycleBuilder OnResume(this IAndroidLifecycleBuilder lifecycle, AndroidLifecycle.OnResume del)
        {
            lifecycle.AddEvent(nameof(AndroidLifecycle.OnResume), del);
            return lifecycle;
        }

        sealed class AndroidLifecycleBuilder(ILifecycleBuilder builder) : IAndroidLifecycleBuilder
        {
            public void AddEvent<TDelegate>(string eventName, TDelegate action) where TDelegate : Delegate =>
                builder.AddEvent(eventName, action);
        }
    }
}
