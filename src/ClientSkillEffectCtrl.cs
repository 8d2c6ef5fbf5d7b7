/// <summary>
/// Field-only effect record. The fc_duration property is read-only and returns fcDuration, so
/// writes go through the fcDuration field and both always match.
/// </summary>
public class ClientSkillEffectCtrl
{
	public int fc_duration
	{
		get
		{
			return this.fcDuration;
		}
	}

	public int fcId;

	public int fcSuit;

	public int valueType;

	public float coefficient;

	public float fcValue;

	public string buffId;

	public int isDisperse;

	public int triggerType;

	public int fcDuration;

	public int buffneff;

	public float lvup;
}
