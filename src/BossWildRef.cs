/*
 * Config row for a wild boss: the scene, the distribution id, the monster and its BossType, the
 * maximum count, the VIP level needed, the floor and the reward ids shown.
 */
using System.Collections.Generic;

[System.Serializable]
public class BossWildRef
{
    public int      id;              //id
    public string   name;            //名称
    public string   sceneName;       //场景名称
    public string   des;             //描述
    public int      distributionId;  //主城分布ID
    public int      bossId;          //怪物ID
    public BossType bossType;        //Boss类型   
    public int      bossNum;         //最大数量
    public int      vipLev;          //需要VIP等级
    public int      floor;           //层数
    public List<int> rewardShow = new List<int>();//奖励显示列表
    public List<int> time = new List<int>();
}
