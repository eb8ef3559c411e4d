// Stand-in for the sign-in web service the login window asks (GET /rpc/handle?Act=...): the notice (GetAnment),
// the server list (GetServerList) and the white list (WhiteList). It lists one server, the game server stand-in
// on 127.0.0.1:<game-port>, and lets every account in. A request is signed as the client signs it: the MD5 of its
// parameters but Act and Sign, sorted by name, as "k=v&k=v", followed by ":" and the key (state -1 when wrong).
// It also answers the account centre's phone binding (GET /aut/codeMsg/...): sentCode texts a code to the mobile (here
// the code is written to its output), vailcode checks the code and binds the mobile to the game account, checkMobile
// tells whether the account is bound (with no binding gift).
// Usage: SignInWeb <web-port> <game-port> [notice text]; the key is SIGN_KEY (default: the client's placeholder).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

static class Program
{
    const int ServerID = 1;
    const string ServerName = "本机";

    static int Main(string[] args)
    {
        int webPort, gamePort;
        if (args.Length < 2 || !int.TryParse(args[0], out webPort) || !int.TryParse(args[1], out gamePort))
        {
            Console.Error.WriteLine("usage: SignInWeb <web-port> <game-port> [notice text]");
            return 2;
        }
        string notice = args.Length > 2 ? args[2] : null;
        string key = Environment.GetEnvironmentVariable("SIGN_KEY") ?? "SIGN_KEY_PLACEHOLDER";
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + webPort + "/");
        listener.Start();
        Console.WriteLine("SignInWeb listening on 127.0.0.1:" + webPort + ", game server 127.0.0.1:" + gamePort);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            var q = context.Request.QueryString;
            string act = q["Act"];
            object answer;
            string path = context.Request.Url.AbsolutePath;
            if (path.StartsWith("/aut/codeMsg/")) answer = q["Sign"] != Sign(q, key) ? new { ErrorCode = -1, ErrorMsg = "签名错误" } : Phone(path.Substring(13), q);
            else if (path != "/rpc/handle" || act == null) answer = new { state = -2 };
            else if (q["Sign"] != Sign(q, key)) answer = new { state = -1 };
            else if (act == "GetAnment") answer = notice == null ? new { state = -2 } : (object)new { state = 1, data = notice };
            else if (act == "GetServerList")
            {
                var server = new { svrid = ServerID, svrname = ServerName, status = 6, ip = "127.0.0.1", port = gamePort.ToString() };
                int page;
                int.TryParse(q["Page"], out page);
                answer = new { state = 1, data = new { introduced = server, lastlogin = (object)null, page = new { pageNumber = Math.Max(page, 1), total = 1, pageSize = 10 }, serverList = new[] { server } } };
            }
            else if (act == "WhiteList")
                answer = q["SvrID"] != ServerID.ToString() ? new { state = -3 }
                    : (object)new { state = 1, data = new { svrID = ServerID, name = ServerName, ip = "127.0.0.1", port = gamePort.ToString(), mappingSvrID = 0 } };
            else answer = new { state = -2 };
            string json = JsonSerializer.Serialize(answer, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            Console.WriteLine((act ?? path) + " -> " + json);
            byte[] body = Encoding.UTF8.GetBytes(json);
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    static readonly Dictionary<string, string> codes = new Dictionary<string, string>();
    static readonly HashSet<string> bound = new HashSet<string>();

    // sentCode and vailcode name the character (UserId) and the mobile; vailcode and checkMobile the game account
    // (GameUserId, and checkMobile's UserId).
    static object Phone(string act, System.Collections.Specialized.NameValueCollection q)
    {
        if (act == "sentCode")
        {
            string code = Random.Shared.Next(100000, 1000000).ToString();
            codes[q["UserId"] + "|" + q["Mobile"]] = code;
            Console.WriteLine("code for " + q["Mobile"] + ": " + code);
            return new { ErrorCode = 0, Data = new { Mobile = q["Mobile"] } };
        }
        if (act == "vailcode")
        {
            string sent;
            if (!codes.TryGetValue(q["UserId"] + "|" + q["Mobile"], out sent) || sent != q["Code"]) return new { ErrorCode = 1, ErrorMsg = "验证码错误" };
            bound.Add(q["GameUserId"]);
            return new { ErrorCode = 0, Data = new { Mobile = q["Mobile"] } };
        }
        if (act == "checkMobile")
        {
            return new { ErrorCode = 0, Data = new { State = bound.Contains(q["UserId"]), items = new object[0] } };
        }
        return new { ErrorCode = -2, ErrorMsg = "未知请求" };
    }

    static string Sign(System.Collections.Specialized.NameValueCollection q, string key)
    {
        IEnumerable<string> names = q.AllKeys.Where(k => k != null && k != "Act" && k != "Sign").OrderBy(k => k, StringComparer.Ordinal);
        string text = string.Join("&", names.Select(k => k + "=" + q[k])) + ":" + key;
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }
}
