// The game server stand-in's answers for the RoleCreation requests.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public partial class GameServer
{
    private void RegisterRoleCreation()
    {
        // createRole/name/sex/role: gives this device's player its role; a name another player holds is refused.
        routes["createRole"] = req =>
        {
            string name = req.args[0];
            foreach (PlayerState other in players.Values)
            {
                if (other != req.player && other.name == name)
                {
                    return Error(7, "name taken");
                }
            }
            req.player.name = name;
            req.player.sex = int.Parse(req.args[1]);
            req.player.role = int.Parse(req.args[2]);
            return JsonConvert.SerializeObject(new { name = req.player.name, sex = req.player.sex, role = req.player.role });
        };
    }
}

public partial class PlayerState
{
    // The role (GamePlayerData's name, sex, role in the login reply); an empty name means no role yet.
    public string name = "";
    public int sex;
    public int role;
}
