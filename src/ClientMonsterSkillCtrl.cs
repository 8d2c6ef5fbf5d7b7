/// <summary>
/// Plain record of a skill id with integer probability and level.
/// </summary>
public class ClientMonsterSkillCtrl
{
	public ClientMonsterSkillCtrl()
	{
	}

	public string id;
	public int probability;
	public int level;
}
