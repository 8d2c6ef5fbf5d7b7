// The game server stand-in's answers for the GooglePlay requests: device binding and the Google pay check.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class GameServer
{
    // Google Play products: sku → gems.
    private static readonly Dictionary<string, int> googleProducts = new Dictionary<string, int>
    {
        { "gem_60", 60 }, { "gem_300", 300 }, { "gem_980", 980 }, { "gem_1980", 1980 }, { "gem_3280", 3280 }, { "gem_6480", 6480 }
    };

    // Gems charged in all to reach VIP 1, 2, ...
    private static readonly int[] vipCharges = { 60, 300, 980, 1980, 3280, 6480, 10000, 20000, 50000, 100000 };

    // Google orders already credited (an order is credited once, whoever sends it).
    private readonly HashSet<string> googleOrders = new HashSet<string>();

    private void RegisterGooglePlay()
    {
        // "5": a device the server doesn't know.
        routes["deviceBindStatus"] = req => Device(req.args[0]).bindStatus ?? "5";
        routes["registDevice"] = req => Device(req.args[0]).bindStatus = "1";
        routes["googlePay"] = GooglePay;
    }

    private PlayerState Device(string deviceId)
    {
        PlayerState p;
        if (!players.TryGetValue(deviceId, out p))
        {
            p = players[deviceId] = newPlayer == null ? new PlayerState() : JsonConvert.DeserializeObject<PlayerState>(newPlayer);
        }
        return p;
    }

    /// <summary>
    /// args: productId, orderId, purchaseToken, originalJson, signature. The receipt must name the same
    /// paid purchase of a known product, not credited before; then its gems go to the player.
    /// </summary>
    private string GooglePay(Request req)
    {
        PlayerState p = req.player;
        string productId = req.args[0], orderId = req.args[1];
        JObject receipt = JObject.Parse(req.args[3]);
        int gems;
        bool ok = googleProducts.TryGetValue(productId, out gems)
            && (string)receipt["productId"] == productId && (string)receipt["orderId"] == orderId
            && (string)receipt["purchaseToken"] == req.args[2] && (int?)receipt["purchaseState"] == 0
            && googleOrders.Add(orderId);
        if (ok)
        {
            p.gem += gems;
            p.vipCharge += gems;
            p.vipLevel = vipCharges.Count(c => p.vipCharge >= c);
        }
        return JsonConvert.SerializeObject(new { status = ok ? 1 : 0, gems = p.gem, vipLevl = p.vipLevel, vipCharge = p.vipCharge });
    }
}

public partial class PlayerState
{
    // null until the device is registered
    public string bindStatus;
}
