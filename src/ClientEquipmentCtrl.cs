/// <summary>
/// Holds one equipment record's numeric and text fields, and ChipNum is its only computed value.
/// </summary>
public class ClientEquipmentCtrl
{
	public int levelReq;

	public int baseValue;

	public int growthValue;

	public int chipNum;

	public int quality;

	public string eqid;

	public string desc;

	public int type;

	public int price;

	public string nature;

	public string icon;

	public string name;

	public int position;

	public string almanacId;

	public int stack;

	public string ChipNum
	{
		get
		{
			// Values below 10 get a leading zero, so 7 gives "07" while 12 stays "12".
			if (this.chipNum < 10)
			{
				return "0" + this.chipNum.ToString();
			}
			return this.chipNum.ToString();
		}
	}
}
