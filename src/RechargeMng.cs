using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 充值管理: the recharge packs of the Charge table, which packs were already bought (their
/// first-purchase bonus is used), the order for a purchase and the recharge red packet.
/// A purchase asks the server for an order and hands the order to the platform SDK, which takes
/// the payment; the server reports a paid order with pt_recharge_succ_d232.
/// </summary>
public class RechargeMng
{
    /// <summary>
    /// First-purchase bonus state of one pack. IsDouble is set once the pack was bought, so its
    /// bonus is used up.
    /// </summary>
    public class RechargeDouble
    {
        public int ID;
        public bool IsDouble;
    }

    /// <summary>SDK call that takes the payment of an order.</summary>
    protected const int SDK_PAY = 25;

    public List<RechargeInfo> rechargeInfoList = new List<RechargeInfo>();
    /// <summary>
    /// Ids of the packs already bought.
    /// </summary>
    public List<int> RechargeIDList = new List<int>();
    /// <summary>
    /// 三倍返利活动开启
    /// </summary>
    public bool IsHaveThree = false;
    /// <summary>
    /// 限时礼包的充值id and how many times it was bought.
    /// </summary>
    public int limitGiftId = 0;
    public int LimitNum = 0;
    /// <summary>
    /// 充值红包: someone's recharge gave out a red packet the player can grab.
    /// </summary>
    public bool HasChargeRedBag = false;
    public int RechargeRedId = 0;
    public string RechargeRedName = string.Empty;
    /// <summary>Pack of the order being paid.</summary>
    protected int curRechargeId = 0;

    public Action OnRechargeSuccEvent;
    public Action OnRechargeDoubleUpdate;
    public Action OnRechargeRedBagEvent;

    public static RechargeMng CreateNew(MainPlayerMng _main)
    {
        if (GameCenter.rechargeMng == null)
        {
            RechargeMng mng = new RechargeMng();
            mng.Init();
            return mng;
        }
        GameCenter.rechargeMng.UnRegist();
        GameCenter.rechargeMng.Init();
        return GameCenter.rechargeMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD232, S2C_RechargeSucc);
        MsgHander.Regist(0xD233, S2C_RechargeData);
        MsgHander.Regist(0xD507, S2C_RechargeOrderId);
        MsgHander.Regist(0xD261, S2C_LimitGiftData);
        MsgHander.Regist(0xD42D, S2C_RechargeRedBag);
        rechargeInfoList.Clear();
        foreach (ChargeRef _ref in ConfigMng.Instance.GetRechargeRefTable().Values)
        {
            rechargeInfoList.Add(new RechargeInfo(_ref));
        }
        RechargeIDList.Clear();
        IsHaveThree = false;
        LimitNum = 0;
        HasChargeRedBag = false;
        curRechargeId = 0;
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD232, S2C_RechargeSucc);
        MsgHander.UnRegist(0xD233, S2C_RechargeData);
        MsgHander.UnRegist(0xD507, S2C_RechargeOrderId);
        MsgHander.UnRegist(0xD261, S2C_LimitGiftData);
        MsgHander.UnRegist(0xD42D, S2C_RechargeRedBag);
    }

    public RechargeDouble GetRechargeDoubleById(int _id)
    {
        RechargeDouble info = new RechargeDouble();
        info.ID = _id;
        info.IsDouble = RechargeIDList.Contains(_id);
        return info;
    }

    /// <summary>
    /// 钻石不足, 提示前往充值
    /// </summary>
    public void TipRechargeDiamond()
    {
        GameCenter.messageMng.AddClientMsg(137, (object[] a) =>
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
        }, (object[] a) => { });
    }

    /// <summary>
    /// 充值成功
    /// </summary>
    protected void S2C_RechargeSucc(Pt _pt)
    {
        pt_recharge_succ_d232 msg = _pt as pt_recharge_succ_d232;
        if (msg != null)
        {
            if (!RechargeIDList.Contains(msg.recharge_id))
            {
                RechargeIDList.Add(msg.recharge_id);
            }
            if (msg.recharge_id == limitGiftId)
            {
                LimitNum++;
            }
            curRechargeId = 0;
            if (OnRechargeSuccEvent != null)
            {
                OnRechargeSuccEvent();
            }
        }
    }

    /// <summary>
    /// 已充值过的档位 and the bonus multiple of the running activity.
    /// </summary>
    protected void S2C_RechargeData(Pt _pt)
    {
        pt_recharge_data_d233 msg = _pt as pt_recharge_data_d233;
        if (msg != null)
        {
            IsHaveThree = msg.mutiple_prize == 3;
            RechargeIDList.Clear();
            for (int i = 0; i < msg.datas.Count; i++)
            {
                RechargeIDList.Add((int)msg.datas[i].recharge_id);
            }
            if (OnRechargeDoubleUpdate != null)
            {
                OnRechargeDoubleUpdate();
            }
        }
    }

    /// <summary>
    /// The order of the requested pack: the SDK takes the payment.
    /// </summary>
    protected void S2C_RechargeOrderId(Pt _pt)
    {
        pt_recharge_orderid_d507 msg = _pt as pt_recharge_orderid_d507;
        if (msg != null)
        {
            string price = string.Empty;
            if (GameCenter.RechargeDict.ContainsKey(curRechargeId))
            {
                price = GameCenter.RechargeDict[curRechargeId].Split('|')[0];
            }
            else if (ConfigMng.Instance.GetChargeRef(curRechargeId) != null)
            {
                price = (ConfigMng.Instance.GetChargeRef(curRechargeId).chargeAmount / 100f).ToString();
            }
            LanreroSdkManager.Instance.U3dToSdk(SDK_PAY, curRechargeId + "|" + price + "|" + msg.orderid);
        }
    }

    protected void S2C_LimitGiftData(Pt _pt)
    {
        pt_recharge_package_data_d261 msg = _pt as pt_recharge_package_data_d261;
        if (msg != null)
        {
            limitGiftId = (int)msg.recharge_id;
            LimitNum = (int)msg.num;
        }
    }

    protected void S2C_RechargeRedBag(Pt _pt)
    {
        pt_recharge_red_packet_d42d msg = _pt as pt_recharge_red_packet_d42d;
        if (msg != null)
        {
            HasChargeRedBag = true;
            RechargeRedId = (int)msg.recharge_red_id;
            RechargeRedName = msg.recharge_red_name;
            if (OnRechargeRedBagEvent != null)
            {
                OnRechargeRedBagEvent();
            }
        }
    }

    /// <summary>
    /// 购买充值档位: asks the server for an order of the pack.
    /// </summary>
    public void C2S_RequestRecharge(int _id)
    {
        curRechargeId = _id;
        NetMsgMng.SendMsg(new pt_gen_order_e11e() { recharge_id = _id });
    }

    /// <summary>
    /// 请求已充值档位(首充双倍)
    /// </summary>
    public void C2S_RequestRechargeIsDouble()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4121 });
    }

    /// <summary>
    /// 抢充值红包
    /// </summary>
    public void C2S_ReqRechargeRedBag(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4122, data = (ulong)_id });
    }
}
