/// <summary>
/// Declares three plain data classes holding luck, bless and beckon values; none has any logic
/// beyond public fields.
/// </summary>
public class ClientLuckCtrl
{
	public ClientLuckCtrl()
	{
	}

	public string description;
	public string luckName;
	public int type;
	public int value;
}

public class ClientLuckyBlessCtrl
{
	public ClientLuckyBlessCtrl()
	{
	}

	public string effectIcon;
	public string desc;
}

public class ClientLuckyBeckonCtrl
{
	public ClientLuckyBeckonCtrl()
	{
	}

	public int applyBlessGold;
	public int baseGold;
	public int createBlessGold;
}
