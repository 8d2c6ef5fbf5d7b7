/// <summary>
/// Field-only record of quest settings made of strings, ints and the string array finishValue,
/// which is null until assigned. The class has no methods, so nothing checks or interprets these
/// values, and beginTime and endTime are stored as plain strings.
/// </summary>
public class ClientQuestCtrl
{
	public string name;

	public int level;

	public int repeatCount;

	public int getType;

	public int mainType;

	public string triggerIcon;

	public string talkId;

	public string nextId;

	public string getValue;

	public int type;

	public int isOpen;

	public string desc;

	public string[] finishValue;

	public int finishType;

	public string beginTime;

	public string endTime;

	public int isFirst;

	public string image;

	public string dropId;
}
