// The game server stand-in's answers for the Network requests: SDK login, pay order, logout, heartbeat.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public partial class GameServer
{
    /// <summary>
    /// The config version the login reply carries; a client with an older one must update.
    /// </summary>
    public int configVersion;

    private int orderCount;

    private void RegisterNetwork()
    {
        routes["sdkLogin"] = SdkLogin;
        routes["payOrder"] = PayOrder;
        routes["logout"] = req =>
        {
            if (!req.player.online)
            {
                return Error(4, "not logged in");
            }
            req.player.online = false;
            return req.player.userId;
        };
        routes["heart"] = req => (++req.player.heartbeats).ToString();
    }

    partial void AddLoginCity(Dictionary<string, object> reply, PlayerState p);
    partial void AddLoginAssets(Dictionary<string, object> reply, PlayerState p);

    /// <summary>
    /// The args are "key=value" segments (SDKPackage's fields, appId, channelId, money, title).
    /// </summary>
    private static Dictionary<string, string> Named(Request req)
    {
        Dictionary<string, string> named = new Dictionary<string, string>();
        foreach (string arg in req.args)
        {
            int i = arg.IndexOf('=');
            if (i > 0)
            {
                named[arg.Substring(0, i)] = arg.Substring(i + 1);
            }
        }
        return named;
    }

    /// <summary>
    /// Makes this device's player at its first login (level 1), then replies the login record.
    /// </summary>
    private string SdkLogin(Request req)
    {
        Dictionary<string, string> a = Named(req);
        PlayerState p = req.player;
        if (!a.ContainsKey("platformType") || a["platformType"] == "")
        {
            return Error(6, "no platform");
        }
        p.platformType = a["platformType"];
        p.uuId = a["uuId"];
        p.userId = a["userId"] != "" ? a["userId"] : a["uuId"];
        p.appId = a["appId"];
        p.channelId = a["channelId"];
        p.online = true;
        p.logins++;
        if (p.playerLevel == 0)
        {
            p.playerLevel = 1;
            p.st = 60;
        }
        Dictionary<string, object> reply = new Dictionary<string, object>();
        reply["player"] = new
        {
            name = p.name, sex = p.sex, role = p.role, playerLevel = p.playerLevel, exp = p.exp, gem = p.gem,
            money = p.money, crystal = p.crystal, vipLevel = p.vipLevel, vipCharge = p.vipCharge, st = p.st
        };
        reply["configVersion"] = configVersion;
        AddLoginCity(reply, p);
        AddLoginAssets(reply, p);
        return JsonConvert.SerializeObject(reply);
    }

    /// <summary>
    /// A new order id for a positive amount with a title, kept with its amount; otherwise "fail".
    /// </summary>
    private string PayOrder(Request req)
    {
        Dictionary<string, string> a = Named(req);
        int money;
        if (!int.TryParse(a.GetValueOrDefault("money"), out money) || money <= 0 || string.IsNullOrEmpty(a.GetValueOrDefault("title")))
        {
            return "fail";
        }
        string orderId = "PO" + (++orderCount).ToString("D6");
        req.player.orders[orderId] = money;
        return orderId;
    }
}

public partial class PlayerState
{
    // the player (level 0: not made yet; name, sex, role are Role creation's)
    public int playerLevel, exp, gem, money, crystal, vipLevel, vipCharge, st;
    // the last SDK login
    public string platformType, uuId, userId, appId, channelId;
    public bool online;
    public int logins, heartbeats;
    // pay orders: order id → amount
    public Dictionary<string, int> orders = new Dictionary<string, int>();
}
