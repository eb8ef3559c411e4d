/*
 * Config rows for diamond investment rewards, with a cost type and amount, a required player
 * level, and a diamond and drop reward.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DiamondInvestRewardRef
{
	public int id;
	public string casttype;
    public int castNum;
	public int needplayerLv ;
	public int diamondReward;
	public int dropContentId;
    public int custId;
    /// <summary>
    /// preId and nextId refer to other rows by id.
    /// </summary>
    public int preId;
    public string des;
    public int nextId;
    public string getRewardDes;
}

public class DiamondInvestRewardRefTable : AssetTable
{
	public List<DiamondInvestRewardRef> infoList = new List<DiamondInvestRewardRef>();
}
