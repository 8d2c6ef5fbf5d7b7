/// <summary>
/// Skill config by id from "skill_md5"; an unknown id throws KeyNotFoundException.
/// </summary>
public class ClientSkillData : ClientDicData<ClientSkillData, ClientSkillCtrl>
{
    public ClientSkillData()
    {
        key = "skill_md5";
    }

    public ClientSkillCtrl GetClientSkillCtrl(string id)
    {
        return dic[id];
    }
}
