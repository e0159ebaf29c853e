// Stand-in for the game's analytics collection server (not the real server): a small HTTP server on
// 127.0.0.1 that takes the game's POSTs to .../dataCollector/, keeps every record as one JSON line,
// hands out id tokens, session ids and user ids, and serves the questionnaire page whose visit earns
// the token a one-time questionnaireReward.
//
// Usage: collector [PORT]   (else env XRAY_COLLECTOR_PORT, else 8765)
// Records go to the file named by env XRAY_COLLECTOR_LOG (appended), else to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

static class Collector
{
    const int QuestionnaireReward = 5000;   // bucks; the game reads it with int.Parse and awards it

    class User { public string Uid; public string SessionId; public bool Visited; public bool Rewarded; }

    static readonly Dictionary<string, User> s_Users = new Dictionary<string, User>();
    static int s_NextUid = 1;
    static TextWriter s_Log;

    static int Main(string[] args)
    {
        string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("XRAY_COLLECTOR_PORT");
        int port = 8765;
        if (!string.IsNullOrEmpty(portText) && (!int.TryParse(portText, out port) || port <= 0 || port > 65535))
        {
            Console.Error.WriteLine("collector: bad port '" + portText + "'");
            return 2;
        }
        string logPath = Environment.GetEnvironmentVariable("XRAY_COLLECTOR_LOG");
        s_Log = string.IsNullOrEmpty(logPath) ? Console.Out : new StreamWriter(logPath, true, new UTF8Encoding(false)) { AutoFlush = true };

        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("collector listening on http://127.0.0.1:" + port + "/");
        Console.Out.Flush();

        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            try { Handle(ctx); }
            catch (Exception e)
            {
                Console.Error.WriteLine("collector: " + e.Message);
                try { Reply(ctx.Response, 500, "text/plain", "error"); } catch { }
            }
        }
    }

    static void Handle(HttpListenerContext ctx)
    {
        HttpListenerRequest req = ctx.Request;
        string path = req.Url.AbsolutePath;
        const string qPrefix = "/en/color-detection-evaluation/";

        if (req.HttpMethod == "POST" && path.TrimEnd('/').EndsWith("/dataCollector", StringComparison.Ordinal))
        {
            byte[] body;
            using (var ms = new MemoryStream()) { req.InputStream.CopyTo(ms); body = ms.ToArray(); }
            List<KeyValuePair<string, string>> form = ParseForm(req.ContentType, body);
            Reply(ctx.Response, 200, "application/json", Collect(form));
        }
        else if (req.HttpMethod == "GET" && path.StartsWith(qPrefix, StringComparison.Ordinal))
        {
            string token = Uri.UnescapeDataString(path.Substring(qPrefix.Length).TrimEnd('/'));
            if (token.Length > 0 && !s_Users.ContainsKey(token)) s_Users[token] = NewUser();
            if (token.Length > 0) s_Users[token].Visited = true;
            Reply(ctx.Response, 200, "text/html; charset=utf-8",
                "<!DOCTYPE html><html><head><title>Color detection evaluation</title></head><body><p>Thank you for taking the questionnaire.</p></body></html>");
        }
        else
        {
            Reply(ctx.Response, 404, "text/plain", "not found");
        }
    }

    static User NewUser() => new User { Uid = (s_NextUid++).ToString(), SessionId = NewId() };

    static string NewId() => Guid.NewGuid().ToString("N");

    /// <summary>Keeps the post's records and builds the reply.</summary>
    static string Collect(List<KeyValuePair<string, string>> form)
    {
        string userName = Field(form, "userName");
        var reply = new JsonObject();
        if (userName != "dataCollector")
        {
            reply["status"] = "ERROR";
            reply["error"] = "unknown user";
            return reply.ToJsonString();
        }

        string token = Field(form, "idToken") ?? string.Empty;
        if (token.Length == 0) token = NewId();
        if (!s_Users.TryGetValue(token, out User user)) s_Users[token] = user = NewUser();

        var records = new List<string>();
        foreach (var kv in form)
            if (kv.Key == "data[]") records.Add(kv.Value);

        // A session-start record (the one that names the device) opens a new session.
        foreach (string r in records)
            if (TryParse(r) is JsonObject o && o.ContainsKey("device")) { user.SessionId = NewId(); break; }

        foreach (string r in records)
        {
            var line = new JsonObject
            {
                ["time"] = DateTime.UtcNow.ToString("o"),
                ["idToken"] = token,
                ["uid"] = user.Uid,
                ["lostData"] = Field(form, "lostData"),
                ["wifi"] = Field(form, "wifi"),
            };
            JsonNode parsed = TryParse(r);
            if (parsed != null) line["record"] = parsed; else line["raw"] = r;
            s_Log.WriteLine(line.ToJsonString());
        }
        s_Log.Flush();

        reply["status"] = "OK";
        reply["idToken"] = token;
        reply["sessionId"] = user.SessionId;
        reply["uid"] = user.Uid;
        if (user.Visited && !user.Rewarded)
        {
            user.Rewarded = true;
            reply["questionnaireReward"] = QuestionnaireReward;
        }
        return reply.ToJsonString();
    }

    static JsonNode TryParse(string s)
    {
        try { return JsonNode.Parse(s); } catch (JsonException) { return null; }
    }

    static string Field(List<KeyValuePair<string, string>> form, string name)
    {
        foreach (var kv in form) if (kv.Key == name) return kv.Value;
        return null;
    }

    /// <summary>Reads an application/x-www-form-urlencoded or multipart/form-data body.</summary>
    static List<KeyValuePair<string, string>> ParseForm(string contentType, byte[] body)
    {
        var result = new List<KeyValuePair<string, string>>();
        contentType = contentType ?? string.Empty;
        if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
        {
            string boundary = null;
            foreach (string part in contentType.Split(';'))
            {
                string p = part.Trim();
                if (p.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase)) boundary = p.Substring(9).Trim('"');
            }
            if (boundary == null) return result;
            // Latin-1 keeps one char per byte, so offsets match the raw body.
            string raw = Encoding.Latin1.GetString(body);
            string[] parts = raw.Split("--" + boundary);
            foreach (string part in parts)
            {
                int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headEnd < 0) continue;
                string head = part.Substring(0, headEnd);
                string content = part.Substring(headEnd + 4);
                if (content.EndsWith("\r\n", StringComparison.Ordinal)) content = content.Substring(0, content.Length - 2);
                string name = null;
                bool isFile = false;
                foreach (string h in head.Split("\r\n"))
                {
                    if (!h.StartsWith("Content-Disposition", StringComparison.OrdinalIgnoreCase)) continue;
                    foreach (string a in h.Split(';'))
                    {
                        string t = a.Trim();
                        if (t.StartsWith("name=", StringComparison.OrdinalIgnoreCase)) name = t.Substring(5).Trim('"');
                        else if (t.StartsWith("filename=", StringComparison.OrdinalIgnoreCase)) isFile = true;
                    }
                }
                if (name == null || isFile) continue;
                result.Add(new KeyValuePair<string, string>(name, Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(content))));
            }
        }
        else
        {
            string text = Encoding.UTF8.GetString(body);
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string k = eq < 0 ? pair : pair.Substring(0, eq);
                string v = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                result.Add(new KeyValuePair<string, string>(WebUtility.UrlDecode(k), WebUtility.UrlDecode(v)));
            }
        }
        return result;
    }

    static void Reply(HttpListenerResponse res, int status, string contentType, string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        res.StatusCode = status;
        res.ContentType = contentType;
        res.ContentLength64 = bytes.Length;
        res.OutputStream.Write(bytes, 0, bytes.Length);
        res.OutputStream.Close();
    }
}
