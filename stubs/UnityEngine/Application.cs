// Stand-in for the game engine's Application, SystemInfo, Debug, WWW and WWWForm (not the real engine).
// The data folder comes from the XRAY_DATA_DIR environment variable (default ~/.xrayscanner); the
// device reports itself as an Android phone; OpenURL and Debug print to standard output; WWW sends a
// real HTTP request with HttpClient and completes when the answer comes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1, IPhonePlayer = 8, Android = 11,
    }

    public enum NetworkReachability { ReachableViaLocalAreaNetwork }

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

        public static string identifier => "com.example.xrayscanner";
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string unityVersion => "0.0.0-standin";
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url) => Console.Out.WriteLine("open " + url);
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Stand-in Phone";
        public static string operatingSystem => "Android OS (stand-in)";
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message?.ToString() ?? "Null");
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogError(object message) => Console.Out.WriteLine("error: " + message);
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
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));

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
    }

    /// <summary>An HTTP request sent at construction; a coroutine that yields it resumes once it is done.</summary>
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        static int s_Pending;

        volatile bool m_Done;
        string m_Error;
        byte[] m_Bytes = Array.Empty<byte>();

        /// <summary>Requests still in flight.</summary>
        internal static int Pending => Volatile.Read(ref s_Pending);

        /// <summary>POSTs the form to url.</summary>
        public WWW(string url, WWWForm form)
        {
            HttpContent content = form?.ToContent() ?? new FormUrlEncodedContent(Array.Empty<KeyValuePair<string, string>>());
            Interlocked.Increment(ref s_Pending);
            Task.Run(() => Send(url, content));
        }

        async Task Send(string url, HttpContent content)
        {
            try
            {
                using var req = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
                using HttpResponseMessage resp = await s_Client.SendAsync(req).ConfigureAwait(false);
                m_Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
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

        public bool isDone => m_Done;
        /// <summary>Null on success; the failure otherwise (including a non-2xx status).</summary>
        public string error => m_Done ? m_Error : null;
        public string text => m_Done ? Encoding.UTF8.GetString(m_Bytes) : "";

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
