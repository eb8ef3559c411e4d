/*
 * Wraps trial data that arrives in one of three server payloads: trial counts (trial_nums), a
 * four-integer sweep result (int32x4), or a sweep item drop (item_list). Each constructor stores
 * only its own payload and leaves the others null. Callers should therefore only read the
 * properties backed by the payload they passed in. Config fields come from RefDate, which is keyed
 * by the trial id inside trial_nums. Update rewrites the free-sweep count from a fast-trial reply
 * and then raises OnSweepNumUpdate so listeners can refresh.
 */
using UnityEngine;
using st.net.NetBase;
using System;

public class TrialFarmInfo
{
    protected TrialsRef refData;
    public int trialsDiffCount = 0;
    protected trial_nums serverData;
    protected int32x4 serverDungeonIDData;
    protected item_list sweepDrop;

    /// <summary>
    /// Raised after Update changes the sweep count. It may be left unset.
    /// </summary>
    public Action OnSweepNumUpdate;

    public TrialFarmInfo(trial_nums _serverData)
    {
        serverData = _serverData;
    }
    public TrialFarmInfo(int32x4 _serverData)
    {
        serverDungeonIDData = _serverData;
    }
    public TrialFarmInfo(item_list _serverData)
    {
        sweepDrop = _serverData;
    }

    protected TrialsRef RefDate
    {
        get
        {
            // The lookup reads serverData.trialid, so it needs the trial_nums constructor.
            if (refData == null)
                return ConfigMng.Instance.GetTrialsGroupRef((int)serverData.trialid);
            return refData;
        }
    }


    public int TrialsDiffCount
    {
        get 
        {
            // Recomputed from ConfigMng on every read. The public field keeps only the most recent
            // result.
            trialsDiffCount = ConfigMng.Instance.GetTrialsDiffCount(TrialID);
            return trialsDiffCount; 
        }
    }

    public void Update(pt_ret_fast_trials_e119 _data)
    {
        // The cast to byte keeps only the low 8 bits, so a count of 300 would be stored as 44.
        serverData.num = (byte)_data.times;
        if (OnSweepNumUpdate != null)
            OnSweepNumUpdate();
    }

    public int ServerTrialID
    {
        get { return (int)serverData.trialid; }
    }
    public int ServerFreeNum
    {
        get { return serverData.num; }
    }
    public int VipFreeNum
    {
        get { return (int)serverData.buynum; }
    }
    public ulong Serverhurt
    {
        get { return serverData.hurt; }
    }


    public ulong ServerSweepReward
    {
        get { return serverData.award; }
    }


    public int TrialID
    {
        get { return RefDate == null ? 0 : RefDate.trialId; }
    }

    public string TrialName
    {
        get { return RefDate == null ? string.Empty : RefDate.trialName; }
    }

    public int IntoNum
    {
        get { return RefDate == null ? 0 : RefDate.intoNum; }
    }

    public int OpenLev
    {
        get { return RefDate == null ? 0 : RefDate.openLevel; }
    }

    public int ReelId
    {
        get { return RefDate == null ? 0 : RefDate.reelID; }
    }

    public int DungeonId
    {
        get { return RefDate == null ? 0 : RefDate.dungeonId; }
    }

    public string TrialDes
    {
        get { return RefDate == null ? string.Empty : RefDate.trialDes; }
    }

    public string ProduceIcon
    {
        get { return RefDate == null ? string.Empty : RefDate.produceIcon; }
    }
    public int ItemId
    {
        // Falls back to 1, not 0, when the trial config is missing.
        get { return RefDate == null ? 1 : RefDate.itemId; }
    }
    public int TrialSweepDGID
    {
        // The four slots of the int32x4 payload are read in order as dungeon id, gold, exp and
        // horse reward. They need the int32x4 constructor.
        get { return (int)serverDungeonIDData.d1; }
    }
    public int TrialSweepGold
    {
        get { return (int)serverDungeonIDData.d2; }
    }
    public int TrialSweepExp
    {
        get { return (int)serverDungeonIDData.d3; }
    }
    public int TrialSweepHorse
    {
        get { return (int)serverDungeonIDData.d4; }
    }
    public int SweepHorseItemID
    {
        // The item id and count need the item_list constructor.
        get { return (int) sweepDrop.item_id; }
    }
    public int SweepHorseItemNum
    {
        get { return (int) sweepDrop.item_num; }
    }


}
