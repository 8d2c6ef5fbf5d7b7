// Stand-in for the game's server (it can't be had here): a small HttpListener program on 127.0.0.1.
// Each area's answers are in its own file (Register* methods); state is kept per device in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public partial class GameServer
{
    public readonly int Port;
    public readonly Dictionary<string, PlayerState> players = new Dictionary<string, PlayerState>();
    private readonly Dictionary<string, Func<Request, string>> routes = new Dictionary<string, Func<Request, string>>();
    private HttpListener listener;

    public GameServer(int port)
    {
        Port = port;
        RegisterNetwork();
        RegisterGooglePlay();
        RegisterRoleCreation();
        RegisterCity();
        RegisterAssets();
    }

    /// <summary>
    /// A new player's starting record (JSON in PlayerState's own names), or null: level 0, nothing held.
    /// </summary>
    public string newPlayer;

    /// <summary>
    /// port [--config-version N] [--bundle-delay NAME=MS] [--new-player FILE] (see README).
    /// </summary>
    public static void Main(string[] args)
    {
        GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 8700);
        for (int i = 1; i + 1 < args.Length; i += 2)
        {
            string[] v = args[i + 1].Split('=');
            if (args[i] == "--config-version") server.configVersion = int.Parse(v[0]);
            else if (args[i] == "--bundle-delay") server.bundleDelayMs[v[0]] = int.Parse(v[1]);
            else if (args[i] == "--new-player") server.newPlayer = File.ReadAllText(args[i + 1]);
        }
        server.Start();
        Console.WriteLine("game server on " + server.Url);
        Thread.Sleep(Timeout.Infinite);
    }

    public string Url { get { return "http://127.0.0.1:" + Port; } }

    public void Start()
    {
        listener = new HttpListener();
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        Task.Run(Listen);
    }

    public void Stop()
    {
        listener.Close();
    }

    private async Task Listen()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Answer(ctx));
        }
    }

    /// <summary>
    /// The path is /area/action/arg/arg...; the action picks the answer. The device header names the player.
    /// </summary>
    private void Answer(HttpListenerContext ctx)
    {
        string[] path = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
        Request req = new Request();
        req.device = ctx.Request.Headers["device"] ?? "";
        req.msg = ctx.Request.Headers["msg"];
        req.action = path.Length > 1 ? path[1] : "";
        req.args = path.Length > 2 ? Array.ConvertAll(path[2..], a => Uri.UnescapeDataString(a.Replace("+", " "))) : new string[0];
        string reply;
        Func<Request, string> route;
        lock (players)
        {
            req.player = Device(req.device);
            try { reply = routes.TryGetValue(req.action, out route) ? route(req) : Error(6, "unknown request " + req.action); }
            catch (Exception e) { reply = Error(6, e.Message); }
        }
        byte[] body = Encoding.UTF8.GetBytes(reply);
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.Close();
    }

    /// <summary>
    /// An error reply in the form PackageModel.GetResponse reads.
    /// </summary>
    public static string Error(int code, string msg, int tag = 0)
    {
        return "{\"error\":" + code + ",\"msg\":\"" + msg.Replace("\"", "'") + "\",\"tag\":" + tag + "}";
    }
}

public class Request
{
    public string device;
    public string msg;
    public string action;
    public string[] args;
    public PlayerState player;
}
