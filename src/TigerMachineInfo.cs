/*
 * Wraps a tiger_machine_free network record: the constructor copies its id, free flag and time
 * stamp, and CountTimer works out the cooldown left from the free interval in the
 * TigerMachineSetRef that RefData loads lazily by typeId. If the record is null, typeId,
 * countTimer and isFree keep their defaults of 0, 0 and false.
 */
using UnityEngine;

using st.net.NetBase;

public class TigerMachineInfo
{
    public int typeId;
    protected bool isFree;
    protected int countTimer = 0;
    protected TigerMachineSetRef refData;

    public TigerMachineInfo(tiger_machine_free _info)
    {
        if( null != _info )
        {
            typeId = (int)_info.id;
            isFree = (_info.state == 1);
            countTimer = (int)_info.time;
        }
    }

    protected TigerMachineSetRef RefData
    {
        get
        {
            // The lookup result is cached, but a failed lookup leaves refData null, so later reads
            // look it up and log the error again.
            if (null == refData)
            {
                refData = ConfigMng.Instance.GetTigerMachineSetRef(typeId);
                if (null == refData)
                {
                    Debug.LogError("找不到id为：" + typeId + "的老虎机数据，请检查坐骑配置表，策划：王小明");
                }
            }
            return refData;
        }
    }

    public bool IsFree
    {
        get { return isFree; }
    }

    public int CountTimer
    {
        get
        {
            // The result is not clamped. For example, freeCdTime 300, CurTime 1000 and countTimer
            // 900 give 300 - 100 = 200, and once more than 300 has passed the value goes negative.
            int time = FreeInterval - (GameCenter.mainPlayerMng.CurTime - countTimer);
            return time;
        }
    }

    public int FreeInterval
    {
        get
        {
            // Returns 0 when the config row is missing.
            return ( RefData == null ) ? 0 : RefData.freeCdTime;
        }
    }
}
