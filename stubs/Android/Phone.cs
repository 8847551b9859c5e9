// Stand-in for the phone itself: Android's main looper (the UI thread's queue, which MAUI's
// dispatcher posts to), the process start that Android's ActivityThread performs, and the device
// services (files, display, device info, browser, vibration) that MAUI's plain build leaves
// unimplemented. What the phone would show or do is printed as one line.
using System.Reflection;
using Android.OS;
using Android.Runtime;
using Microsoft.Maui.Animations;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;

namespace Android.OS
{
    public sealed class Looper : IDispatcher, IDispatcherProvider
    {
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(150);

        readonly object _gate = new();
        readonly List<(DateTime Due, Action Action)> _queue = [];
        readonly Thread _thread = Thread.CurrentThread;
        internal int RunningTickers;
        int _runningHandlers;

        public static Looper? MainLooper { get; private set; }

        /// <summary>Makes the calling thread the app's main thread.</summary>
        public static Looper Prepare()
        {
            // Unlike Android's Looper.prepare, which returns nothing and can prepare any thread,
            // this also makes the calling thread the main looper and installs it as the dispatcher
            // and synchronization context.
            var looper = new Looper();
            MainLooper = looper;
            DispatcherProvider.SetCurrent(looper);
            SynchronizationContext.SetSynchronizationContext(new LooperContext(looper));
            return looper;
        }

        public bool IsDispatchRequired => Thread.CurrentThread != _thread;

        public bool Dispatch(Action action) => DispatchDelayed(TimeSpan.Zero, action);

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            lock (_gate)
            {
                _queue.Add((DateTime.UtcNow + delay, action));
                Monitor.PulseAll(_gate);
            }
            return true;
        }

        // Nothing in the app asks the dispatcher for a timer.
        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();

        public IDispatcher GetForCurrentThread() => this;

        /// <summary>
        /// Runs the queue until the app has settled: no work ready, no animation running and no
        /// async void handler (OnAppearing, a tap) still under way.
        /// </summary>
        public void RunUntilIdle()
        {
            var quietSince = DateTime.UtcNow;
            while (DateTime.UtcNow - quietSince < Quiet)
            {
                if (RunNext(TimeSpan.FromMilliseconds(10)) || RunningTickers > 0 || Volatile.Read(ref _runningHandlers) > 0)
                    quietSince = DateTime.UtcNow;
            }
        }

        /// <summary>Lets the given time pass on the main thread.</summary>
        public void RunFor(TimeSpan time)
        {
            var end = DateTime.UtcNow + time;
            while (DateTime.UtcNow < end)
                RunNext(end - DateTime.UtcNow);
        }

        bool RunNext(TimeSpan wait)
        {
            Action action;
            lock (_gate)
            {
                var deadline = DateTime.UtcNow + wait;
                while (true)
                {
                    var now = DateTime.UtcNow;
                    var index = _queue.FindIndex(item => item.Due <= now);
                    if (index >= 0)
                    {
                        action = _queue[index].Action;
                        _queue.RemoveAt(index);
                        break;
                    }
                    if (now >= deadline)
                        return false;
                    var next = _queue.Count == 0 ? deadline : _queue.Min(item => item.Due);
                    Monitor.Wait(_gate, (next < deadline ? next : deadline) - now);
                }
            }
            action();
            return true;
        }

        sealed class LooperContext(Looper looper) : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object? state) => looper.Dispatch(() => d(state));

            public override SynchronizationContext CreateCopy() => this;

            // An async void method tells its context when it starts and when it has finished.
            public override void OperationStarted() => Interlocked.Increment(ref looper._runningHandlers);

            public override void OperationCompleted() => Interlocked.Decrement(ref looper._runningHandlers);
        }
    }

    // Animation frames, fired on the main looper as Android's Choreographer fires them.
    sealed class LooperTicker : ITicker
    {
        readonly Looper _looper = Looper.MainLooper!;
        Timer? _timer;
        int _queued;

        public bool IsRunning => _timer != null;
        /// <summary>
        /// Always true in this stub; MAUI's Android ticker reports false when the device's animator
        /// duration scale is zero.
        /// </summary>
        public bool SystemEnabled => true;
        public int MaxFps { get; set; } = 60;
        public Action? Fire { get; set; }

        public void Start()
        {
            if (_timer != null)
                return;
            Interlocked.Increment(ref _looper.RunningTickers);
            _timer = new Timer(_ => Frame(), null, 0, 1000 / MaxFps);
        }

        public void Stop()
        {
            if (_timer == null)
                return;
            _timer.Dispose();
            _timer = null;
            Interlocked.Decrement(ref _looper.RunningTickers);
        }

        void Frame()
        {
            if (Interlocked.Exchange(ref _queued, 1) == 0)
                _looper.Dispatch(() =>
                {
                    _queued = 0;
                    if (_timer != null)
                        Fire?.Invoke();
                });
        }
    }
}

namespace Android.App
{
    /// <summary>Starts the app's process as Android does: the [Application], then the launcher activity.</summary>
    public static class ActivityThread
    {
        public static Activity Launch(Assembly app, string dataDirectory)
        {
            var looper = Looper.Prepare();
            InstallDevice(dataDirectory);

            var applicationType = app.GetTypes().Single(type => type.IsDefined(typeof(ApplicationAttribute)));
            var application = (Application)Activator.CreateInstance(applicationType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer)!;
            application.OnCreate();

            var activityType = app.GetTypes().Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(activityType)!;
            activity.PerformCreate(null);
            activity.PerformResume();
            looper.RunUntilIdle();
            return activity;
        }

        static void InstallDevice(string dataDirectory)
        {
            Directory.CreateDirectory(dataDirectory);
            Install(typeof(FileSystem), "SetCurrent", new PhoneFileSystem(dataDirectory));
            Install(typeof(DeviceDisplay), "SetCurrent", new PhoneDisplay());
            Install(typeof(DeviceInfo), "SetCurrent", new PhoneInfo());
            Install(typeof(Browser), "SetDefault", new PhoneBrowser());
            Install(typeof(Vibration), "SetDefault", new PhoneVibration());
        }

        static void Install(Type type, string method, object implementation) =>
            type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(null, [implementation]);

        sealed class PhoneFileSystem(string dataDirectory) : IFileSystem
        {
            public string CacheDirectory => Path.Combine(dataDirectory, "cache");
            public string AppDataDirectory => dataDirectory;

            // The app package's files lie beside the app's assembly.
            public Task<Stream> OpenAppPackageFileAsync(string filename) =>
                Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));

            public Task<bool> AppPackageFileExistsAsync(string filename) =>
                Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
        }

        sealed class PhoneDisplay : IDeviceDisplay
        {
            public bool KeepScreenOn { get; set; }
            /// <summary>
            /// Fixed landscape display info, and the change event never fires; MAUI's Android
            /// display reports the real screen and raises the event when it rotates.
            /// </summary>
            public DisplayInfo MainDisplayInfo => new(2400, 1080, 2.75, DisplayOrientation.Landscape, DisplayRotation.Rotation90);
            public event EventHandler<DisplayInfoChangedEventArgs>? MainDisplayInfoChanged { add { } remove { } }
        }

        sealed class PhoneInfo : IDeviceInfo
        {
            /// <summary>
            /// Fixed values in this stub; MAUI's DeviceInfo reports the device's own model, maker,
            /// name and Android version.
            /// </summary>
            public string Model => "Stand-in phone";
            public string Manufacturer => "None";
            public string Name => "phone";
            public string VersionString => "14";
            public Version Version => new(14, 0);
            public DevicePlatform Platform => DevicePlatform.Android;
            public DeviceIdiom Idiom => DeviceIdiom.Phone;
            public DeviceType DeviceType => DeviceType.Virtual;
        }

        sealed class PhoneBrowser : IBrowser
        {
            public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
            {
                // This stub only prints the address and reports success; MAUI opens it in the
                // device's browser.
                Console.WriteLine($"[phone] browser opens {uri}");
                return Task.FromResult(true);
            }
        }

        sealed class PhoneVibration : IVibration
        {
            public bool IsSupported => true;
            public void Vibrate() => Vibrate(TimeSpan.FromMilliseconds(500));
            /// <summary>
            /// This stub only prints the duration; MAUI's Android vibration runs the motor for that
            /// long, and Cancel, which is empty here, stops it.
            /// </summary>
            public void Vibrate(TimeSpan duration) => Console.WriteLine($"[phone] vibrates {duration.TotalMilliseconds:0} ms");
            public void Cancel() { }
        }
    }
}
