using System.Collections.Generic;

/// <summary>
/// 月投资表 
/// </summary>

public class MonthInvestRewardRefTable : AssetTable {

	public List<MonthInvestRewardRef> infoList = new List<MonthInvestRewardRef>();
}

[System.Serializable]
public class MonthInvestRewardRef
{

	public int id;			//ID			
	public string casttype;			//充值类型			
	public int castNum;			//充值金额			
	public int needLoginDay;			//充值需要登录次数			
	public int dropContentId;			//奖励随机包ID			
	/// <summary>
	/// preId and nextId link rows into a chain. Each holds the id of another row in this table.
	/// </summary>
	public int preId;			//前置任务			
	public int nextId;			//下一个任务			
	public string des;			//内容			
	public string getRewardDes;			//领取奖励后提示			

}
