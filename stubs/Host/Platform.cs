// Stand-in for the phone's part of Xamarin.Forms (what Forms.Init and the renderers do on
// Android): a headless platform with one UI thread, a phone-sized screen and no drawing.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Demo.Host
{
    /// <summary>The phone's UI thread: every page is built and every handler runs on it, as on the phone.</summary>
    sealed class UiThread : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;

        public UiThread()
        {
            thread = new Thread(Run) { IsBackground = true, Name = "UI" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        void Run()
        {
            SetSynchronizationContext(this);
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // On the phone an unhandled exception ends the app; here it is reported and
                    // the UI thread goes on.
                    Console.Error.WriteLine("Unhandled: " + e);
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent)
            {
                d(state);
                return;
            }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                try { d(state); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public T Invoke<T>(Func<T> func)
        {
            T result = default;
            Send(_ => result = func(), null);
            return result;
        }

        public void Invoke(Action action) => Send(_ => action(), null);
    }

    static class Platform
    {
        static readonly object gate = new object();
        public static UiThread Ui { get; private set; }

        /// <summary>Does what Forms.Init does on the phone, once for the process.</summary>
        public static void Init()
        {
            lock (gate)
            {
                if (Ui != null)
                    return;
                Ui = new UiThread();
                Device.PlatformServices = new Services();
                Device.Info = new PhoneInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            }
        }

        class Services : IPlatformServices
        {
            public bool IsInvokeRequired => !Ui.IsCurrent;
            public string RuntimePlatform => Device.Android;
            /// <summary>
            /// Always Light here, where the phone follows the system's light or dark setting.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => Ui.Post(_ => action(), null);

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => Ui.Post(__ =>
                {
                    if (!callback())
                        timer.Dispose();
                }, null), null, interval, interval);
            }

            public Ticker CreateTicker() => new TimerTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using var md5 = MD5.Create();
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10,
                NamedSize.Small or NamedSize.Caption => 12,
                NamedSize.Medium => 16,
                NamedSize.Large => 20,
                _ => 14,
            };

            /// <summary>
            /// Every name gives Color.Default in this stub, while Android looks the name up among
            /// its system colors.
            /// </summary>
            public Color GetNamedColor(string name) => Color.Default;
            public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStore();
            /// <summary>
            /// Every view measures 100 by 40 whatever its content or constraints, where the phone
            /// measures the native view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));

            // Nothing is drawn, so no image is fetched.
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult(Stream.Null);

            /// <summary>
            /// Only prints the address, where the phone opens it in another app.
            /// </summary>
            public void OpenUriAction(Uri uri) => Console.WriteLine("Open " + uri);
            /// <summary>
            /// Only prints, and the app keeps running, unlike the phone, where it closes.
            /// </summary>
            public void QuitApplication() => Console.WriteLine("Quit");
        }

        class TimerTicker : Ticker
        {
            Timer timer;

            protected override void EnableTimer() => timer = new Timer(_ => Ui.Post(__ => SendSignals(), null), null, 16, 16);
            protected override void DisableTimer() => timer?.Dispose();
        }

        class PhoneInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }

        class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// Returns an empty dictionary, so elements styled with Device.Styles keep their
            /// default looks, where Android fills those styles from its theme.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>The app's isolated storage, a folder under the system's temporary folder.</summary>
        class FolderStore : IIsolatedStorageFile
        {
            static readonly string root = Path.Combine(Path.GetTempPath(), "Demo.Host.Store");

            static string Full(string path) => Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
                return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
            }
        }
    }
}
