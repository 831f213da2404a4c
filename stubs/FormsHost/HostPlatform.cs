// Device stand-in for Xamarin.Forms on this machine, which has no Android device: the platform
// services that Forms needs to create and bind pages, with no renderer behind them.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public class HostPlatform : IPlatformServices
    {
        public static void Init()
        {
            Device.PlatformServices = new HostPlatform();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
        }

        class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        // Nothing is drawn, so every named font size is the platform's default.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Color GetNamedColor(string name) => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => new ImageCache();

        // No renderer downloads images here: the image cache that Forms looks for exists and is never used.
        class ImageCache : IIsolatedStorageFile
        {
            public Task CreateDirectoryAsync(string path) => throw new NotSupportedException();

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(true);

            public Task<bool> GetFileExistsAsync(string path) => throw new NotSupportedException();

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => throw new NotSupportedException();

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => throw new NotSupportedException();

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => throw new NotSupportedException();
        }

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }
}
