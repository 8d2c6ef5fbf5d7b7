// The game server stand-in's answers for the Assets requests: the CDN's bundles and the level-up rewards.
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;

public partial class GameServer
{
    // Level → its reward's drops (dropId, dropType as DropType, number).
    private static readonly Dictionary<int, object[]> levelUpRewards = new Dictionary<int, object[]>
    {
        { 5, new object[] { new { dropId = "it30001", dropType = 4, number = 2 } } },
        { 10, new object[] { new { dropId = "eq20001", dropType = 2, number = 1 } } },
        { 15, new object[] { new { dropId = "pe10001", dropType = 0, number = 1 }, new { dropId = "it30001", dropType = 4, number = 5 } } },
        { 20, new object[] { new { dropId = "st40001", dropType = 6, number = 1 } } },
    };

    /// <summary>
    /// Bundle name → milliseconds the CDN waits the first time it sends it; asked for again (a retry), it comes at once.
    /// </summary>
    public Dictionary<string, int> bundleDelayMs = new Dictionary<string, int>();
    private readonly HashSet<string> bundlesSent = new HashSet<string>();

    private void RegisterAssets()
    {
        routes["pet"] = req => Bundle(req.args[0], new Dictionary<string, string> { { "model", "Pet/" + req.args[0] } });
        routes["battlefield"] = req => Bundle(req.args[0], new Dictionary<string, string>
        {
            { "model", "BattleField/" + req.args[0] }, { "lightMap", "LightMap/" + req.args[0] }
        });
        routes["getLevelUpPrices"] = GetLevelUpPrices;
    }

    /// <summary>
    /// A bundle's body names the resources it holds.
    /// </summary>
    private string Bundle(string name, Dictionary<string, string> body)
    {
        int delay;
        if (bundlesSent.Add(name) && bundleDelayMs.TryGetValue(name, out delay))
        {
            // Waits outside the server's lock, so other requests go on meanwhile.
            Monitor.Exit(players);
            try { Thread.Sleep(delay); }
            finally { Monitor.Enter(players); }
        }
        return JsonConvert.SerializeObject(body);
    }

    /// <summary>
    /// args: level. A reward is claimed once, and only at that level or above; the reply is its drops.
    /// </summary>
    private string GetLevelUpPrices(Request req)
    {
        int level = int.Parse(req.args[0]);
        object[] drops;
        if (!levelUpRewards.TryGetValue(level, out drops))
        {
            return Error(6, "no reward for level " + level);
        }
        if (req.player.levelUpGot.Contains(level))
        {
            return Error(6, "reward already claimed");
        }
        if (req.player.playerLevel < level)
        {
            return Error(5, "level " + level + " not reached");
        }
        req.player.levelUpGot.Add(level);
        return JsonConvert.SerializeObject(drops);
    }

    partial void AddLoginAssets(Dictionary<string, object> reply, PlayerState p)
    {
        List<object> levelUp = new List<object>();
        foreach (int level in levelUpRewards.Keys)
        {
            levelUp.Add(new { level = level, haveGot = p.levelUpGot.Contains(level) });
        }
        reply["levelUp"] = levelUp;
    }
}

public partial class PlayerState
{
    // levels whose reward was claimed
    public HashSet<int> levelUpGot = new HashSet<int>();
}
