// Stand-in for the phone platform's services (Xamarin.Forms' Android backend cannot run here):
// runtime platform Android, the caller's thread as main thread, named sizes, timers, and
// addresses "opened" by printing and keeping them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace HeadlessForms
{
    public class PlatformServices : IPlatformServices
    {
        private readonly List<Uri> _openedUris = new List<Uri>();

        public IReadOnlyList<Uri> OpenedUris
        {
            get { lock (_openedUris) return _openedUris.ToArray(); }
        }

        /// <summary>
        /// Always false, so Forms never marshals calls here; Android answers by whether the caller
        /// is on the main looper thread.
        /// </summary>
        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Fixed to light; Android reads the night mode from the device's configuration.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            // Runs the action at once on the caller's thread, where Android posts it to the main
            // looper to run later.
            action();
        }

        public Ticker CreateTicker()
        {
            return new TimerTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(input)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Android's sizes in scaled pixels.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return new HttpClient().GetStreamAsync(uri);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new IsolatedStorage();
        }

        public void OpenUriAction(Uri uri)
        {
            lock (_openedUris) _openedUris.Add(uri);
            Console.WriteLine($"[open] {uri}");
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (!callback())
                    timer.Dispose();
            }, null, interval, interval);
        }

        public void QuitApplication()
        {
        }

        /// <summary>
        /// Nothing is drawn, so every view measures as an empty box.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(0, 0));
        }

        private class TimerTicker : Ticker
        {
            private Timer _timer;

            protected override void EnableTimer()
            {
                var start = DateTime.UtcNow;
                _timer = new Timer(_ => SendSignals((long)(DateTime.UtcNow - start).TotalMilliseconds), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
            }
        }
    }
}
