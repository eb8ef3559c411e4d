using System;
using System.Collections.Generic;

/// <summary>
/// 角色(职业)参数
/// </summary>
[Serializable]
public class PlayerConfig
{
    public int id;                  //职业
    public string name;             //职业名
    public string res_head_Icon;    //头像
    public int proFlag;             //职业标记,任务按它区分职业
    public float atk_dis;           //攻击距离
    /// <summary>
    /// Empty list, not null, when no default equipment is listed.
    /// </summary>
    public List<int> defaultEquipList = new List<int>();  //默认装备
}
