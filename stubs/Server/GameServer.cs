// Stand-in for the game's server: one HttpListener on 127.0.0.1 answering the GET routes that
// HttpTool and GetWEBDataScript call. Users, balances and cash-outs live in memory; the apps and
// the APK/feed settings come from apps.json. Every answer is {"code":0 or an error,"msg","data"}.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class GameServer : IDisposable
    {
        /// <summary>A signed-in WeChat user.</summary>
        public class User
        {
            public int Id;
            public string Token;
            public string Name;
            public int Balance;           // coins, as last sent by the game
            public int Logins;
            public List<CashOut> CashOuts = new List<CashOut>();
        }

        public class CashOut
        {
            public int Fen;
            public DateTime Time;
        }

        /// <summary>Amounts the cash-out page offers, in fen.</summary>
        static readonly int[] PayAmounts = { 30, 50, 100, 200, 1000, 2000 };
        const int CoinsPerFen = 100;      // 10000 coins = 1 yuan
        const string TimeFormat = "yyyy/MM/dd HH:mm:ss";

        readonly HttpListener listener = new HttpListener();
        readonly Thread thread;
        readonly JObject data;
        readonly object gate = new object();
        readonly Dictionary<string, User> users = new Dictionary<string, User>();
        readonly HashSet<string> usedCodes = new HashSet<string>();
        readonly Dictionary<string, int> devices = new Dictionary<string, int>();

        public int Port { get; }

        GameServer(int port, string dataFile)
        {
            Port = port;
            data = JObject.Parse(File.ReadAllText(dataFile ?? Path.Combine(AppContext.BaseDirectory, "apps.json")));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
            thread.Start();
        }

        /// <summary>Starts listening on 127.0.0.1:port; Dispose stops it.</summary>
        public static GameServer Start(int port, string dataFile = null)
        {
            return new GameServer(port, dataFile);
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        /// <summary>The user holding this token, or null.</summary>
        public User FindUser(string token)
        {
            lock (gate)
                return token != null && users.TryGetValue(token, out User u) ? u : null;
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }
                try { Handle(ctx); }
                catch (Exception e)
                {
                    Console.Error.WriteLine("server: " + e.Message);
                    Send(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
                }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            NameValueCollection q = ctx.Request.QueryString;
            string path = ctx.Request.Url.AbsolutePath;
            string self = "http://" + (ctx.Request.Headers["Host"] ?? "127.0.0.1:" + Port);
            if (path == "/v1/icon.png")
            {
                Send(ctx, 200, "image/png", BlankPng.Bytes);
                return;
            }
            JObject reply;
            lock (gate)
            {
                switch (path)
                {
                    case "/v1/ads/login": reply = AdsLogin(q["device"]); break;
                    case "/v1/config": reply = Ok(new JObject { ["isFeed"] = (bool)data["feed"] }); break;
                    case "/v1/apk": reply = Apk(q["version"]); break;
                    case "/v1/wx/login": reply = WXLogin(q["code"], q["token"], self); break;
                    case "/v1/wx/query": reply = WXQuery(q["token"]); break;
                    case "/v1/hb/max": reply = WithUser(q["token"], u => Ok(new JObject { ["max"] = u.Balance })); break;
                    case "/v1/hb/upload": reply = Upload(q["token"], q["num"]); break;
                    case "/v1/wx/pay": reply = Pay(q["token"], q["fen"], q["num"]); break;
                    case "/v1/apprecommend": reply = Apps(self); break;
                    case "/v1/time": reply = Ok(new JObject { ["time"] = DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture) }); break;
                    default:
                        Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("no route " + path));
                        return;
                }
            }
            Send(ctx, 200, "application/json", Encoding.UTF8.GetBytes(reply.ToString(Formatting.None)));
        }

        static JObject Ok(JToken body)
        {
            return new JObject { ["code"] = 0, ["msg"] = "ok", ["data"] = body };
        }

        static JObject Fail(int code, string msg)
        {
            return new JObject { ["code"] = code, ["msg"] = msg, ["data"] = null };
        }

        JObject WithUser(string token, Func<User, JObject> then)
        {
            User u = FindUser(token);
            return u == null ? Fail(401, "请先登录微信") : then(u);
        }

        JObject AdsLogin(string device)
        {
            if (string.IsNullOrEmpty(device)) return Fail(400, "缺少设备号");
            devices.TryGetValue(device, out int n);
            devices[device] = n + 1;
            return Ok(new JObject { ["device"] = device, ["starts"] = n + 1 });
        }

        JObject Apk(string version)
        {
            if (!int.TryParse(version, out int have)) return Fail(400, "缺少版本号");
            int latest = (int)data["apk"]["version"];
            // A newer build is offered only to an older game.
            return Ok(new JObject { ["version"] = latest, ["url"] = latest > have ? (string)data["apk"]["url"] : "" });
        }

        JObject WXLogin(string code, string token, string self)
        {
            User u;
            if (!string.IsNullOrEmpty(code))
            {
                // An auth code is good for one sign-in only.
                if (!usedCodes.Add(code)) return Fail(403, "授权码已使用");
                u = new User { Id = users.Count + 1, Token = Guid.NewGuid().ToString("N") };
                u.Name = "微信用户" + u.Id;
                users[u.Token] = u;
            }
            else if (token == null || !users.TryGetValue(token, out u))
                return Fail(401, "请先登录微信");
            u.Logins++;
            return Ok(UserJson(u, self));
        }

        JObject UserJson(User u, string self)
        {
            return new JObject
            {
                ["token"] = u.Token,
                ["name"] = u.Name,
                ["icon"] = self + "/v1/icon.png",
                ["hasWithdrawal"] = u.CashOuts.Count > 0 ? 1 : 0,
                ["balance"] = u.Balance,
            };
        }

        JObject WXQuery(string token)
        {
            return WithUser(token, u => Ok(new JObject
            {
                ["bind"] = 1,
                ["logins"] = u.Logins,
                ["cashOuts"] = new JArray(u.CashOuts.Select(c => new JObject { ["fen"] = c.Fen, ["time"] = c.Time.ToString(TimeFormat, CultureInfo.InvariantCulture) })),
            }));
        }

        JObject Upload(string token, string num)
        {
            return WithUser(token, u =>
            {
                if (!int.TryParse(num, out int coins) || coins < 0) return Fail(400, "红包币数量不对");
                u.Balance = coins;
                return Ok(new JObject { ["balance"] = u.Balance });
            });
        }

        JObject Pay(string token, string fenText, string num)
        {
            return WithUser(token, u =>
            {
                if (!int.TryParse(fenText, out int fen) || Array.IndexOf(PayAmounts, fen) < 0) return Fail(400, "提现金额不对");
                if (int.TryParse(num, out int coins) && coins >= 0) u.Balance = coins;
                if (u.CashOuts.Any(c => c.Time.Date == DateTime.Now.Date)) return Fail(409, "每日可提现一次,请明日再来!");
                if (u.Balance < fen * CoinsPerFen) return Fail(402, "余额不足!");
                u.CashOuts.Add(new CashOut { Fen = fen, Time = DateTime.Now });
                u.Balance -= fen * CoinsPerFen;
                return Ok(new JObject { ["fen"] = fen, ["balance"] = u.Balance, ["count"] = u.CashOuts.Count });
            });
        }

        JObject Apps(string self)
        {
            JArray list = new JArray();
            foreach (JObject app in data["apps"])
            {
                JObject row = (JObject)app.DeepClone();
                // An app in the data file may name its own icon.
                row["icon_url"] ??= self + "/v1/icon.png";
                list.Add(row);
            }
            return Ok(list);
        }

        static void Send(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (HttpListenerException) { }
        }
    }
}
