/*
 * Wraps one cumulative-charge table row as reward data. The constructor passes the row to the
 * write-only RefDate setter, which fills the base fields, and ID and ChargeSumNum read those
 * fields back.
 */
using UnityEngine;

/// <summary>
/// 累计充值数据
/// </summary>
public class CumulativeChargeInfo : RechargeRewardInfoBase {

 	//构造函数
    public CumulativeChargeInfo(ChargeSumsetRef _refDate, int _playerProf)
    {
        // A null row gives 0 for the id, the required sum and the drop id instead of throwing.
        RefDate = _refDate;
        PlayerProf = _playerProf;
    }

	//解析table数据
    protected ChargeSumsetRef RefDate
    {
        set
        {
            ChargeSumsetRef _refDate = value;
            id = _refDate == null ? 0 : _refDate.id;
            needValue = _refDate == null ? 0 : _refDate.chargeSumNum;
            dropContentId = _refDate == null ? 0 : _refDate.dropContentId;

        }
    }
    /// <summary>
    /// 奖励Id
    /// </summary>
    public int ID {
        get
        {
            return id;
        }
    }
    /// <summary>
    /// 累计充值数额
    /// </summary>
    public int ChargeSumNum
    {
        get
        {
            return needValue;
        }
    }

}
