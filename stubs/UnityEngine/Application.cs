// Stand-in for the game engine's Application, SystemInfo, Debug, WWW and WWWForm (not the real engine).
// The data folder comes from the XRAY_DATA_DIR environment variable (default ~/.xrayscanner); the
// device reports itself as an Android phone; OpenURL and Debug print to standard output; WWW sends a
// real HTTP request with HttpClient and completes when the answer comes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
        Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17,
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { English = 10 }

    public static class Application
    {
        /// <summary>The environment variable that names the save folder.</summary>
        public const string DataDirVariable = "XRAY_DATA_DIR";

        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable(DataDirVariable);
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".xrayscanner");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string temporaryCachePath => Path.GetTempPath();
        public static string identifier => "com.example.xrayscanner";
        public static string version => "1.0";
        public static string productName => "XRayScanner";
        public static string companyName => "Example";
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string unityVersion => "0.0.0-standin";
        public static bool isEditor => false;
        public static bool isMobilePlatform => true;
        public static bool isPlaying => true;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = 30;
        public static bool runInBackground { get; set; }

        public static void OpenURL(string url) => Console.Out.WriteLine("open " + url);

        /// <summary>Asks the player to end (Host.QuitRequested).</summary>
        public static void Quit() => Host.QuitRequested = true;
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Stand-in Phone";
        public static string deviceName => "stand-in";
        public static string operatingSystem => "Android OS (stand-in)";
        public static int systemMemorySize => 2048;

        /// <summary>A stable id for this machine and user (hex of a hash, as phones report).</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] h = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(h).ToLowerInvariant();
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Console.Out.WriteLine("warning: " + message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => Console.Out.WriteLine("error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => Console.Out.WriteLine("exception: " + exception);
    }

    public sealed class WWWForm
    {
        public sealed class BinaryField
        {
            public string name;
            public byte[] data;
            public string fileName;
            public string mimeType;
        }

        /// <summary>The text fields in the order added (read by other stand-ins, e.g. a social network's API call).</summary>
        public readonly List<KeyValuePair<string, string>> textFields = new List<KeyValuePair<string, string>>();
        /// <summary>The binary fields in the order added.</summary>
        public readonly List<BinaryField> binaryFields = new List<BinaryField>();

        public void AddField(string fieldName, string value) => textFields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, string value, Encoding e) => AddField(fieldName, value);
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));

        public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, null, null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, null);

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            binaryFields.Add(new BinaryField
            {
                name = fieldName,
                data = contents ?? Array.Empty<byte>(),
                fileName = fileName ?? fieldName + ".dat",
                mimeType = mimeType ?? "application/octet-stream",
            });
        }

        /// <summary>The request body: multipart/form-data when binary data was added, else url-encoded.</summary>
        internal HttpContent ToContent()
        {
            if (binaryFields.Count == 0) return new FormUrlEncodedContent(textFields);
            var m = new MultipartFormDataContent();
            foreach (var f in textFields) m.Add(new StringContent(f.Value, Encoding.UTF8), f.Key);
            foreach (BinaryField b in binaryFields)
            {
                var c = new ByteArrayContent(b.data);
                c.Headers.ContentType = MediaTypeHeaderValue.Parse(b.mimeType);
                m.Add(c, b.name, b.fileName);
            }
            return m;
        }

        public byte[] data => ToContent().ReadAsByteArrayAsync().GetAwaiter().GetResult();

        public Dictionary<string, string> headers
        {
            get
            {
                HttpContent c = ToContent();
                return new Dictionary<string, string> { ["Content-Type"] = c.Headers.ContentType?.ToString() };
            }
        }
    }

    /// <summary>An HTTP request sent at construction; a coroutine that yields it resumes once it is done.</summary>
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        static int s_Pending;

        readonly string m_Url;
        volatile bool m_Done;
        string m_Error;
        byte[] m_Bytes = Array.Empty<byte>();
        Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        readonly Task m_Task;

        /// <summary>Requests still in flight.</summary>
        internal static int Pending => Volatile.Read(ref s_Pending);

        public WWW(string url) : this(url, (HttpContent)null, HttpMethod.Get) { }
        public WWW(string url, WWWForm form) : this(url, form?.ToContent() ?? new FormUrlEncodedContent(Array.Empty<KeyValuePair<string, string>>()), HttpMethod.Post) { }
        public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData ?? Array.Empty<byte>()), HttpMethod.Post) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
            : this(url, WithHeaders(new ByteArrayContent(postData ?? Array.Empty<byte>()), headers), HttpMethod.Post) { }

        static HttpContent WithHeaders(HttpContent c, Dictionary<string, string> headers)
        {
            if (headers != null)
                foreach (var h in headers)
                    c.Headers.TryAddWithoutValidation(h.Key, h.Value);
            return c;
        }

        WWW(string url, HttpContent content, HttpMethod method)
        {
            m_Url = url;
            Interlocked.Increment(ref s_Pending);
            m_Task = Task.Run(() => Send(url, content, method));
        }

        async Task Send(string url, HttpContent content, HttpMethod method)
        {
            try
            {
                using var req = new HttpRequestMessage(method, url) { Content = content };
                using HttpResponseMessage resp = await s_Client.SendAsync(req).ConfigureAwait(false);
                m_Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                var hs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var h in resp.Headers) hs[h.Key] = string.Join(", ", h.Value);
                foreach (var h in resp.Content.Headers) hs[h.Key] = string.Join(", ", h.Value);
                hs["STATUS"] = "HTTP/" + resp.Version + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                m_Headers = hs;
                if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e)
            {
                m_Error = e is TaskCanceledException ? "Request timeout" : e.Message;
            }
            finally
            {
                m_Done = true;
                Interlocked.Decrement(ref s_Pending);
            }
        }

        public string url => m_Url;
        public bool isDone => m_Done;
        public float progress => m_Done ? 1f : 0f;
        /// <summary>Null on success; the failure otherwise (including a non-2xx status).</summary>
        public string error => m_Done ? m_Error : null;
        public byte[] bytes => m_Done ? m_Bytes : Array.Empty<byte>();
        public string text => m_Done ? Encoding.UTF8.GetString(m_Bytes) : "";
        public Dictionary<string, string> responseHeaders => m_Done ? m_Headers : new Dictionary<string, string>();

        public void Dispose() { }

        /// <summary>Blocks until every request in flight is done or the timeout passes; true when none is left.</summary>
        internal static bool WaitAll(int timeoutMs)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            while (Pending > 0 && sw.ElapsedMilliseconds < timeoutMs) Thread.Sleep(2);
            return Pending == 0;
        }
    }
}
