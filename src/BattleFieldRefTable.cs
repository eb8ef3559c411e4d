/*
 * Config for battle-field game modes: their type, player count, schedule strings, cycle and
 * duration, win and lose rewards and open days. A separate grade table lists the exp, reward and
 * score tiers per id.
 */
using System.Collections.Generic;

[System.Serializable]
public class BattleFieldRef
{
	public int      id;                    //玩法唯一ID
	public string   battleName;            //玩法名称
    public int text;                       //助手显示
    public BattleFieldType battleType;     //玩法类型
	public int      playerNum;             //玩家人数
	public int      times;                 //玩家次数
	public int      openType;              //开启类型
	public int      openTime;              //开启时间 齐天福地用到
	public int      warScence;             //战场地图
    public int winReward;                  // 胜利宝箱配置
    public int loseReward;                 //失败宝箱配置
    public int wartype ;                   // 战场类型开始结束类型的标识
    public int level ;                     //等级
    public string startTimes;              //开始时间
    public string endTimes;                //结束时间 齐天福地配置    
    public int cycle ;                     //循环周期 
    public int continued ;                 //持续时间
    public int prizeDate;                  //开放领奖
    /// <summary>
    /// A double, so the claim multiplier can be fractional, such as 1.5.
    /// </summary>
    public double prizeMultiple;           //多倍领取配置
    public string daystext;                //文本描述
    /// <summary>
    /// Ids of every reward the mode can give, shown as a list.
    /// </summary>
    public List<int> allrewardList = new List<int>();         //所有玩法奖励 
    /// <summary>
    /// Days on which the mode opens, stored as integers.
    /// </summary>
    public List<int> battleOpenDays = new List<int>();      //玩法开启的日期
    public int geadeId;                    //评级奖励id
    public int teamId;                     //队伍类型 除了齐天福地其他都用到
}
/// <summary>
/// Holds the BattleFieldRef rows as one Unity asset.
/// </summary>
public class BattleFieldRefTable : AssetTable
{
    public List<BattleFieldRef> infoList = new List<BattleFieldRef>();
}
#region 积分评级
public class BattleGradeRefTable : AssetTable
{
    public List<BattleGradeRef> infoList = new List<BattleGradeRef>();
}
[System.Serializable]
public class BattleGradeRef
{
    public int id;
    /// <summary>
    /// Tiers for this grade id, each pairing a score with its exp and reward.
    /// </summary>
    public List<BattleGrade> getReward = new List<BattleGrade>();
}

[System.Serializable]
public class BattleGrade
{
    public int exp;
    public int reward;
    public int score;

}


#endregion
