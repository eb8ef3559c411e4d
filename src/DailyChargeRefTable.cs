/*
 * Config rows for daily charge rewards, giving a day, a diamond amount and a reward item with its
 * count.
 */
using System.Collections.Generic;

[System.Serializable]
public class DailyChargeRef
{
	public int id;
	public int day;
	public int diamond;
	public int itemId;
	public int itemNum;
    public string des;
}


public class DailyChargeRefTable : AssetTable
{
	public List<DailyChargeRef> infoList = new List<DailyChargeRef>();
}
