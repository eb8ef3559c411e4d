/*
 * Tracks one wild boss from a boss_ex_info payload (boss id and state) or its reward from an
 * item_list payload. Each constructor stores only one of these, so properties that read the other
 * payload need the matching constructor. Config fields come from the boss config looked up by the
 * current boss_id. Update overwrites the id and state from a born-or-die message, so later config
 * reads follow the new id.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class WildBossInfo
{
    protected BossWildRef refData;
    protected boss_ex_info serverData;
    protected item_list serverReward;

    public WildBossInfo(boss_ex_info _serverData)
    {
        serverData = _serverData;
    }
    public WildBossInfo(item_list _serverData)
    {
        serverReward = _serverData;
    }

    protected BossWildRef RefDate
    {
        get
        {
            // The lookup is keyed by serverData.boss_id, so it runs each time with the current id.
            if (refData == null)
                return ConfigMng.Instance.GetWildBossByBossIDRef((int)serverData.boss_id);
            return refData;
        }
    }

    public void Update(pt_boss_born_and_die_d248 _data)
    {
        serverData.boss_id = (uint)_data.boss_id;
        // The incoming stat is narrowed to byte. BossIsAlive treats 1 as alive.
        serverData.state = (byte)_data.stat;
    }

    public int ServerBossID
    {
        get { return (int)serverData.boss_id; }
    }
    public int BossStat
    {
        get { return serverData.state; }
    }
    public bool BossIsAlive
    {
        get { return serverData.state == 1 ? true : false; }
    }
    public int BossItemID
    {
        get { return (int)serverReward.item_id; }
    }
    public int BossItemNum
    {
        get { return (int)serverReward.item_num; }
    }

    public int ID
    {
        get { return RefDate == null ? 0 : RefDate.id; }
    }

    public string BossName
    {
        get { return RefDate == null ? string.Empty : RefDate.name; }
    }

    public string BossDes
    {
        get { return RefDate == null ? string.Empty : RefDate.des; }
    }
    public List<int> DropListShow
    {
        // Returns null when the config is missing, so callers must check.
        get { return RefDate == null ? null : RefDate.rewardShow; }
    }
    public int MosterModelID
    {
        // Returns -1 as the "no model" value when the config is missing.
        get { return RefDate == null ? -1 : RefDate.bossId; }
    }
    public int DistributionId
    {
        get { return RefDate == null ? 0 : RefDate.distributionId; }
    }
    public BossType BossType
    {
        // Unlike the other config properties, this one has no fallback for a missing config.
        get { return RefDate.bossType; }
    }
    public List<int> BossTimeList
    {
        // Returns a new empty list when the config is missing, so callers can iterate without a
        // null check.
        get { return RefDate == null ? new List<int>() : RefDate.time; }
    }
    public int BossFloor
    {
        get { return RefDate == null ? 0 : RefDate.floor; }
    }
    public int BossNeedVip
    {
        get { return RefDate == null ? 0 : RefDate.vipLev; }
    }



}
