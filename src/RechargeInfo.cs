/*
 * Wraps one Charge config row for display. Every property reads the stored ChargeRef each time it
 * is called, and ChargeAmount turns the numeric amount into text.
 */
using System.Collections.Generic;

/// <summary>
/// 一个充值档位
/// </summary>
public class RechargeInfo
{
    /// <summary>
    /// Set only by the constructor; each property dereferences it, so a null row makes every
    /// property throw.
    /// </summary>
    protected ChargeRef refData;

    public RechargeInfo(ChargeRef _ref)
    {
        refData = _ref;
    }

    public int ID { get { return refData.id; } }
    public string ChargeName { get { return refData.chargeName; } }
    /// <summary>
    /// 充值金额（显示用）
    /// </summary>
    public string ChargeAmount { get { return refData.chargeAmount.ToString(); } }
    public string ChargePic { get { return refData.chargePic; } }
    public string TitlePic { get { return refData.titlePic; } }
    public string TitleLabel { get { return refData.titleLabel; } }
    public string TitleLabelBefore { get { return refData.titleLabelBefore; } }
    /// <summary>
    /// 首充赠送（第0项非0表示有首充奖励）
    /// </summary>
    public List<int> FistChargePrize { get { return refData.fistChargePrize; } }
}
