// The game server stand-in's answers for the City requests: battle, sweep, buying attempts, milk, the mystery shop.
// Stage and shop rows come from the game's config (Config/ beside the program, else src/Config).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class GameServer
{
    private const int DailyCount = 10, MilkPrice = 10, MilkSt = 30, RefGems = 20, RefSeconds = 7200;

    private void RegisterCity()
    {
        routes["battle"] = req => Stage(req, 1);
        routes["sweep"] = req => Stage(req, int.Parse(req.args[2]));
        routes["buyBattleCount"] = BuyBattleCount;
        routes["breadMilkPrice"] = req => JsonConvert.SerializeObject(new { milkPrice = MilkPrice, breadPrice = 5, masterballPrice = 30 });
        routes["fastBuy"] = FastBuy;
        routes["enterMystery"] = req => MysteryReply(req.player);
        routes["refMystery"] = RefMystery;
        routes["buyMystery"] = BuyMystery;
    }

    private static JObject Config(string key)
    {
        string dir = Path.Combine(AppContext.BaseDirectory, "Config");
        return JObject.Parse(File.ReadAllText(Path.Combine(Directory.Exists(dir) ? dir : "src/Config", key + "_md5.json")));
    }

    // The player's record of a stage in the config (made on first use).
    private static CityField Field(PlayerState p, string b, string f)
    {
        if (Config("battle")[b]?[f] == null) throw new Exception("no stage " + b + " " + f);
        if (!p.fields.ContainsKey(b)) p.fields[b] = new Dictionary<string, CityField>();
        if (!p.fields[b].ContainsKey(f)) p.fields[b][f] = new CityField();
        return p.fields[b][f];
    }

    private static object Fighters(string cardId)
    {
        return new { fighters = new[] { new { cardId } } };
    }

    // args: battleId, fieldId[, runs]. Each run costs 1 st and an attempt; a battle (1 run) sends the fighters,
    // a sweep (level 10 and up) gives the stage's exp and one of its drops a run.
    private string Stage(Request req, int n)
    {
        PlayerState p = req.player;
        string b = req.args[0], fi = req.args[1];
        CityField f = Field(p, b, fi);
        bool sweep = req.action == "sweep";
        if (n < 1 || p.st < n || f.count + n > DailyCount + f.buyCount * 5 || sweep && p.playerLevel < 10)
        {
            return Error(5, "no st or attempts left");
        }
        JToken stage = Config("battle")[b][fi];
        string[] mayDrop = stage["mayDrop"].Select(d => (string)d).Where(d => d != "").ToArray();
        List<object> drops = new List<object>();
        for (int i = 0; i < n; i++)
        {
            p.st--;
            f.count++;
            if (!sweep) break;
            p.exp += (int)stage["exp"];
            if (mayDrop.Length > 0)
            {
                string id = mayDrop[f.count % mayDrop.Length];
                drops.Add(new { dropId = id, dropType = Array.IndexOf(new[] { "pe", "", "eq", "", "it", "sk" }, id.Substring(0, 2)), number = 1 });
            }
        }
        string enemy = mayDrop.FirstOrDefault(d => d.StartsWith("pe")) ?? "pe10002";
        return JsonConvert.SerializeObject(new { battleId = b, record = Record(fi, f), st = p.st, exp = p.exp, drops,
            player = Fighters("pe10001"), enemy = new[] { Fighters(enemy) } });
    }

    private static object Record(string fieldId, CityField f)
    {
        return new { playCount = f.count, buyCount = f.buyCount, star = f.star, fieldId };
    }

    // args: battleId, fieldId. Five more attempts for (buys × 5 + 15) × price gems, as often a day as the VIP level allows.
    private string BuyBattleCount(Request req)
    {
        PlayerState p = req.player;
        string b = req.args[0], fi = req.args[1];
        CityField f = Field(p, b, fi);
        int allowed = int.Parse((string)Config("vip")["buyEnterBattle"]["vipList"][p.vipLevel]);
        int cost = (f.buyCount * 5 + 15) * (int)Config("battle")[b][fi]["price"];
        if (f.buyCount >= allowed || p.gem < cost)
        {
            return Error(5, "cannot buy attempts");
        }
        p.gem -= cost;
        f.buyCount++;
        return JsonConvert.SerializeObject(new { battleId = b, record = Record(fi, f), gem = p.gem });
    }

    // args: the item (Milk), bought with gems for st.
    private string FastBuy(Request req)
    {
        PlayerState p = req.player;
        if (req.args[0] != "Milk" || p.gem < MilkPrice)
        {
            return Error(5, "cannot buy");
        }
        p.gem -= MilkPrice;
        p.st += MilkSt;
        return JsonConvert.SerializeObject(new { st = p.st, gem = p.gem });
    }

    // The shop's 8 slots (filled on first use), seconds to the next free refresh, tokens, discount, gems.
    private static string MysteryReply(PlayerState p)
    {
        if (p.mystery.Count == 0)
        {
            FillMystery(p);
        }
        int cd = Math.Max(0, (int)Math.Ceiling((p.mysteryFreeAt - DateTime.UtcNow).TotalSeconds));
        return JsonConvert.SerializeObject(new { mysteryMap = p.mystery, cd, refCount = p.refTokens, discount = p.mysteryDiscount, gem = p.gem });
    }

    private static void FillMystery(PlayerState p)
    {
        string[] flags = Config("mystery_shop").Properties().Select(x => x.Name).ToArray();
        for (int i = 1; i <= 8; i++)
        {
            p.mystery[i.ToString()] = new CitySlot { flag = flags[(i - 1 + p.mysteryRefreshes) % flags.Length], time = 1 };
        }
        p.mysteryRefreshes++;
    }

    // args: type — 0 free once the countdown is over (it starts again), 1 for gems, 2 for a token.
    private string RefMystery(Request req)
    {
        PlayerState p = req.player;
        string type = req.args[0];
        if (type == "0" && p.mysteryFreeAt <= DateTime.UtcNow) p.mysteryFreeAt = DateTime.UtcNow.AddSeconds(RefSeconds);
        else if (type == "1" && p.gem > RefGems) p.gem -= RefGems;
        else if (type == "2" && p.refTokens > 0) p.refTokens--;
        else return Error(5, "cannot refresh");
        FillMystery(p);
        return MysteryReply(p);
    }

    // args: payType (1 crystal, 2 gems, 3 gold), price (the row's, less the discount), slot, flag.
    private string BuyMystery(Request req)
    {
        PlayerState p = req.player;
        string slot = req.args[2], flag = req.args[3];
        CitySlot s;
        if (!p.mystery.TryGetValue(slot, out s) || s.flag != flag || s.time <= 0)
        {
            return Error(5, "sold out");
        }
        JToken row = Config("mystery_shop")[flag];
        int price = (int)row["price"], payType = (int)row["payType"];
        if (p.mysteryDiscount > 0)
        {
            price = (int)(price * (p.mysteryDiscount / 100.0));
        }
        int have = payType == 1 ? p.crystal : payType == 2 ? p.gem : payType == 3 ? p.money : -1;
        if (req.args[0] != payType.ToString() || req.args[1] != price.ToString() || have < price)
        {
            return Error(5, "cannot buy");
        }
        if (payType == 1) p.crystal -= price;
        if (payType == 2) p.gem -= price;
        if (payType == 3) p.money -= price;
        s.time--;
        var drop = new { dropId = (string)row["dropId"], dropType = (int)row["dropType"], number = (int)row["number"] };
        return JsonConvert.SerializeObject(new { slot = int.Parse(slot), time = s.time, drops = new[] { drop }, crystal = p.crystal, gem = p.gem, money = p.money });
    }

    // The login reply's "refCount" (refresh tokens) and "battle", in the form of the client's ServerBattleBase.
    partial void AddLoginCity(Dictionary<string, object> reply, PlayerState p)
    {
        reply["refCount"] = p.refTokens;
        reply["battle"] = new
        {
            last_dungeon = new Dictionary<string, string>(),
            daily_recored = p.fields.ToDictionary(b => b.Key, b => b.Value.ToDictionary(f => f.Key, f => new { f.Value.count, f.Value.buyCount, vip_reset = false })),
            normal_recored = p.fields.ToDictionary(b => b.Key, b => b.Value.ToDictionary(f => f.Key, f => new { finish = f.Value.star > 0, f.Value.star })),
            fatigue = p.st
        };
    }
}

// One stage's record for today: attempts used, purchases, stars won.
public class CityField
{
    public int count, buyCount, star;
}

// One mystery shop slot: its mystery_shop row and the purchases left.
public class CitySlot
{
    public string flag;
    public int time;
}

public partial class PlayerState
{
    // battleId → fieldId → today's record
    public Dictionary<string, Dictionary<string, CityField>> fields = new Dictionary<string, Dictionary<string, CityField>>();
    // slot "1".."8" → its row; refreshes so far; next free refresh; refresh tokens; discount percent (0: none)
    public Dictionary<string, CitySlot> mystery = new Dictionary<string, CitySlot>();
    public int mysteryRefreshes, refTokens, mysteryDiscount;
    public DateTime mysteryFreeAt;
}
