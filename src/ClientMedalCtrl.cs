/// <summary>
/// Two plain data classes: a medal description with a chip icon array, and a medal attribute row.
/// </summary>
public class ClientMedalCtrl
{
	public ClientMedalCtrl()
	{
	}

	public int chip;
	public string desc;

	public int gravel;
	public string icon;
	public string name;
	public int quality;

	public string[] chipicon;
}

public class ClientMedalAttribute
{
	public ClientMedalAttribute()
	{
	}

	public int energy;
	public int level;
	public int value;
	public int type;
}
