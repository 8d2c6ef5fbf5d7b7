/// <summary>
/// Plain record of an id string with three ints: resType, ver and resSize.
/// </summary>
public class ClientResCtrl
{
	public int resType;

	public string id;

	public int ver;

	public int resSize;
}
