using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// VIP特权礼包: the VIP levels from the VIPexp table with their rewards, and which levels'
/// rewards were already claimed.
/// </summary>
public class VipRechargeMng
{
    /// <summary>
    /// One entry per VIP level of the VIPexp table, rewards for the player's profession.
    /// </summary>
    public List<VipRechargeInfo> vipChargeList = new List<VipRechargeInfo>();
    /// <summary>
    /// VIP levels whose reward was already claimed.
    /// </summary>
    public List<int> vipIDList = new List<int>();
    /// <summary>
    /// Level just claimed, so the VIP window reopens on it; -1 for none.
    /// </summary>
    public int VipReceiveID = -1;

    public Action OnVipRewardInfoEvent;
    public Action OnVIPReceiveSuccUpdate;

    public static VipRechargeMng CreateNew(MainPlayerMng _main)
    {
        if (GameCenter.vipRechargeMng == null)
        {
            VipRechargeMng mng = new VipRechargeMng();
            mng.Init(_main);
            return mng;
        }
        GameCenter.vipRechargeMng.UnRegist();
        GameCenter.vipRechargeMng.Init(_main);
        return GameCenter.vipRechargeMng;
    }

    protected void Init(MainPlayerMng _main)
    {
        MsgHander.Regist(0xD149, S2C_GetVipRewardInfo);
        MsgHander.Regist(0xD150, S2C_GetVipReceiveSucc);
        vipIDList.Clear();
        VipReceiveID = -1;
        vipChargeList.Clear();
        foreach (VIPexpRef _ref in ConfigMng.Instance.GetVipRefTable().Values)
        {
            vipChargeList.Add(new VipRechargeInfo(_ref, _main.MainPlayerInfo.Prof));
        }
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD149, S2C_GetVipRewardInfo);
        MsgHander.UnRegist(0xD150, S2C_GetVipReceiveSucc);
    }

    /// <summary>
    /// VIP记录信息: the levels already claimed.
    /// </summary>
    protected void S2C_GetVipRewardInfo(Pt _pt)
    {
        pt_vip_rewards_d149 msg = _pt as pt_vip_rewards_d149;
        if (msg != null)
        {
            vipIDList.Clear();
            for (int i = 0; i < msg.vip_rewards_list.Count; i++)
            {
                vipIDList.Add((int)msg.vip_rewards_list[i].vip_rewards_id);
            }
            if (OnVipRewardInfoEvent != null)
            {
                OnVipRewardInfoEvent();
            }
        }
    }

    /// <summary>
    /// VIP领取成功
    /// </summary>
    protected void S2C_GetVipReceiveSucc(Pt _pt)
    {
        pt_vip_succeed_d150 msg = _pt as pt_vip_succeed_d150;
        if (msg != null)
        {
            int level = (int)msg.vip_succeed_id;
            if (!vipIDList.Contains(level))
            {
                vipIDList.Add(level);
            }
            VipReceiveID = level;
            if (OnVIPReceiveSuccUpdate != null)
            {
                OnVIPReceiveSuccUpdate();
            }
        }
    }

    /// <summary>
    /// 请求VIP礼包领取记录
    /// </summary>
    public void C2S_RequestVip()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4111 });
    }

    /// <summary>
    /// 领取VIP等级礼包
    /// </summary>
    public void C2S_RequestReceiveVIPReward(VipRechargeInfo _info)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4112, data = (ulong)_info.Level });
    }
}
