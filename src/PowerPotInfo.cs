/*
 * Keeps the latest strength oven entries, keyed by oven id. Each server list overwrites entries
 * with matching ids, and ovens missing from a list keep their old entry.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 强化炉：各炉子的等级与状态
/// </summary>
public class PowerPotInfo
{
    public Dictionary<int, strength_oven_list> ovenDic = new Dictionary<int, strength_oven_list>();

    public PowerPotInfo(MainPlayerMng _mng) { }

    /// <summary>
    /// 服务器炉子列表，按炉子id覆盖
    /// </summary>
    public void GetPowerPotListSerData(pt_strength_oven_info_d186 _data)
    {
        for (int i = 0; i < _data.strength_oven_list.Count; i++)
        {
            ovenDic[(int)_data.strength_oven_list[i].oven_id] = _data.strength_oven_list[i];
        }
    }
}
