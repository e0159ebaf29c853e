// Stand-in for the social network's SDK (not the real SDK): init and login succeed for one stand-in
// user; a link share or a photo post prints one line saying what was shared and reports success.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Facebook
{
    /// <summary>Placeholder so that `using Facebook;` names an existing namespace; nothing uses it.</summary>
    internal static class NamespacePlaceholder { }
}

namespace Facebook.MiniJSON
{
    /// <summary>Placeholder so that `using Facebook.MiniJSON;` names an existing namespace; nothing uses it.</summary>
    internal static class NamespacePlaceholder { }
}

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { POST }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public interface IGraphResult : IResult { }

    public class AccessToken
    {
        internal AccessToken(string userId, IEnumerable<string> permissions)
        {
            UserId = userId;
            Permissions = new List<string>(permissions);
        }

        /// <summary>The token of the logged-in user, or null when nobody is logged in.</summary>
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; }
        public IEnumerable<string> Permissions { get; }
    }

    internal class Result : ILoginResult, IShareResult, IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string PostId { get; set; }
    }

    public static class FB
    {
        /// <summary>The one user of the stand-in network.</summary>
        public const string StandInUserId = "100000000000001";

        private static long s_NextPostId = 1;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        /// <summary>Records an app activation (nothing to send here).</summary>
        public static void ActivateApp()
        {
            RequireInit("ActivateApp");
        }

        /// <summary>Logs the stand-in user in, granting the permissions asked for.</summary>
        public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            RequireInit("LogInWithPublishPermissions");
            var granted = new List<string> { "public_profile" };
            if (AccessToken.CurrentAccessToken != null)
                foreach (string p in AccessToken.CurrentAccessToken.Permissions)
                    if (!granted.Contains(p)) granted.Add(p);
            if (permissions != null)
                foreach (string p in permissions)
                    if (!string.IsNullOrEmpty(p) && !granted.Contains(p)) granted.Add(p);

            AccessToken.CurrentAccessToken = new AccessToken(StandInUserId, granted);
            callback?.Invoke(new Result());
        }

        /// <summary>Prints `share LINK TITLE - DESCRIPTION [PHOTO]` on one line and reports a new post id.</summary>
        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            RequireInit("ShareLink");
            var line = new StringBuilder("share");
            if (contentURL != null) line.Append(' ').Append(contentURL.OriginalString);
            if (!string.IsNullOrEmpty(contentTitle)) line.Append(' ').Append(OneLine(contentTitle));
            if (!string.IsNullOrEmpty(contentDescription)) line.Append(" - ").Append(OneLine(contentDescription));
            if (photoURL != null) line.Append(' ').Append(photoURL.OriginalString);
            Console.Out.WriteLine(line.ToString());

            string postId = NewPostId();
            callback?.Invoke(new Result { PostId = postId });
        }

        /// <summary>
        /// Prints `post QUERY name=value ...` (binary data as `name=<N bytes>`) on one line and reports
        /// success with a new id. Posting needs a logged-in user.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, WWWForm formData = null)
        {
            RequireInit("API");
            if (string.IsNullOrEmpty(query)) throw new ArgumentException("empty graph query", nameof(query));
            if (!IsLoggedIn)
            {
                callback?.Invoke(new Result { Error = "no user is logged in" });
                return;
            }

            var line = new StringBuilder("post ");
            line.Append(query);
            if (formData != null)
            {
                foreach (KeyValuePair<string, string> f in formData.textFields)
                    line.Append(' ').Append(f.Key).Append('=').Append(OneLine(f.Value));
                foreach (WWWForm.BinaryField b in formData.binaryFields)
                    line.Append(' ').Append(b.name).Append("=<").Append(b.data.Length).Append(" bytes>");
            }
            Console.Out.WriteLine(line.ToString());

            NewPostId(); // the new object takes an id, as share posts do
            callback?.Invoke(new Result());
        }

        internal static void ResetForTests()
        {
            IsInitialized = false;
            AccessToken.CurrentAccessToken = null;
        }

        private static string NewPostId() => StandInUserId + "_" + (s_NextPostId++);

        private static string OneLine(string s) => (s ?? string.Empty).Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');

        private static void RequireInit(string what)
        {
            if (!IsInitialized) throw new InvalidOperationException("FB." + what + " called before FB.Init");
        }
    }

    /// <summary>Test hooks of the stand-in social network. Nothing in the game calls these; a test does.</summary>
    public static class FacebookTestHooks
    {
        /// <summary>Forgets init and login (for tests that start over).</summary>
        public static void Reset()
        {
            FB.ResetForTests();
        }
    }
}
