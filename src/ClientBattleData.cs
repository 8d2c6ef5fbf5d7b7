/*
 * Battle config keyed by battle id, then by field id, read from the "battle_md5" table. A missing
 * id at either level throws KeyNotFoundException.
 */
using System.Collections.Generic;

public class ClientBattleData : ClientDicData<ClientBattleData, Dictionary<string, ClientFieldCtrl>>
{
    public ClientBattleData()
    {
        key = "battle_md5";
    }

    public ClientFieldCtrl GetClientFieldCtrl(string battleId, string fieldId)
    {
        return dic[battleId][fieldId];
    }
}
