// Stand-in for the phone's Xamarin.Forms platform: what Xamarin.Forms asks of the platform, with
// the UI thread of MainThread. Nothing is drawn.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class PlatformServices : IPlatformServices
    {
        readonly MainThread mainThread;

        public PlatformServices(MainThread mainThread)
        {
            this.mainThread = mainThread;
        }

        /// <summary>
        /// "Android" unless a test sets another, to take the app's iOS branches.
        /// </summary>
        public string RuntimePlatform { get; set; } = Device.Android;

        public bool IsInvokeRequired => !mainThread.IsCurrent;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => mainThread.Post(_ => action(), null);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>
        /// Only records the link; on a phone, Xamarin.Forms opens it in another app.
        /// </summary>
        public void OpenUriAction(Uri uri) => Phone.Tell("open uri: " + uri);

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Color GetNamedColor(string name) => Color.Default;

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public void QuitApplication() => Phone.Tell("quit");

        public Ticker CreateTicker() => throw new NotSupportedException("no animations without a screen");

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("no isolated storage here");

        /// <summary>
        /// Throws, whereas a phone repeats the callback every interval until it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException("no timers here");
    }
}
