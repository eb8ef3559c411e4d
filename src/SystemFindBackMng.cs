/*
 * Tracks the retrievable rewards the server reports, totals their coin and diamond cost, and sends
 * the buy requests. The handler registered for message 53595 rebuilds everything on each reply. It
 * clears the list and totals, wraps each non-null entry, and looks up its reward config at the
 * main player's current level. Only entries that find a config are kept and summed. Listeners on
 * OnSystemFindBackItemInfoUpdate then receive both totals. The buy-all methods check these cached
 * totals against the player's balance, so they rely on a reply having been handled first.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class SystemFindBackMng
{
    /// <summary>
    /// Holds only the entries from the latest reply that found a reward config.
    /// </summary>
    public List<SystemFindBackItemInfo> totalInfoList = new List<SystemFindBackItemInfo>();

    protected int totalCoin = 0;
    protected int totalDiamond = 0;

    public int TotalCoin { get { return totalCoin; } set { totalCoin = value; } }
    public int TotalDiamond { get { return totalDiamond; } set { totalDiamond = value; } }

    /// <summary>
    /// Called with (totalCoin, totalDiamond) after each rebuild.
    /// </summary>
    public Action<int, int> OnSystemFindBackItemInfoUpdate;

    /// <summary>
    /// An existing instance is unregistered and cleared before it registers again, so its handler
    /// is never registered twice and old totals are dropped.
    /// </summary>
    public static SystemFindBackMng CreateNew()
    {
        if (null == GameCenter.systemFindBackMng)
        {
            SystemFindBackMng handler = new SystemFindBackMng();
            handler.Regist();
            return handler;
        }

        GameCenter.systemFindBackMng.UnRegist();
        GameCenter.systemFindBackMng.Regist();
        return GameCenter.systemFindBackMng;
    }

    protected void Regist()
    {
        MsgHander.Regist(53595, S2C_OnGetSystemFindBackInfoList);     
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(53595, S2C_OnGetSystemFindBackInfoList);
        totalInfoList.Clear();
        TotalCoin = 0;
        TotalDiamond = 0;
    }

    protected void S2C_OnGetSystemFindBackInfoList(Pt _pt)
    {
        pt_retrueve_info_d15b msg = _pt as pt_retrueve_info_d15b;
        if(null == msg)
        {
            UnityEngine.Debug.LogError("协议pt_retrueve_info_d15b msg is null ");
            return;
        }
        // Clearing first makes each reply replace the previous state; an empty reply leaves an
        // empty list and zero totals.
        totalInfoList.Clear();
        totalCoin = 0;
        totalDiamond = 0;
        for (int i=0; i<msg.retrueve_info.Count; ++i)
        {
            if(null == msg.retrueve_info[i])
            {
                UnityEngine.Debug.LogError("协议pt_retrueve_info_d15b中，retrueve_info[i] is null ");
                continue;
            }
            SystemFindBackItemInfo itemInfo = new SystemFindBackItemInfo(msg.retrueve_info[i]);
            // The lookup uses the player's level at the moment the reply arrives, so the same
            // entry can cost differently after levelling up.
            RetrieveRewardRef ref0 = ConfigMng.Instance.GetRetrieveRewardRef(itemInfo.ConfigID, GameCenter.mainPlayerMng.MainPlayerInfo.Level);
            if (null != ref0)
            {
                itemInfo.UpdateRetrieveReward(ref0);
                // For example, kept entries costing 100 and 250 coin give a totalCoin of 350.
                totalCoin += itemInfo.NeedCoin;
                totalDiamond += itemInfo.NeedDiamond;
                totalInfoList.Add(itemInfo);
            }
        }
        // Sorting by ConfigID happens only here, so the list stays in reply order while no
        // listener is attached.
        if(null != OnSystemFindBackItemInfoUpdate)
        {
            totalInfoList.Sort(CampareEvent);
            OnSystemFindBackItemInfoUpdate(totalCoin, totalDiamond);
        }
    }

    /// <summary>
    /// The answer arrives later through S2C_OnGetSystemFindBackInfoList.
    /// </summary>
    public void C2S_ApplySystemFindBackInfoList()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1228;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_CoinBuyAll()
    {
        if(null == GameCenter.mainPlayerMng)
        {
            UnityEngine.Debug.LogError("主角数据管理类为空，金币购买全部的操作中断，负责人：张三");
            return;
        }
        if(null == GameCenter.mainPlayerMng.MainPlayerInfo)
        {
            UnityEngine.Debug.LogError("主角数据管为空，金币购买全部的操作中断，负责人：张三");
            return;
        }
        // With totalCoin 350 and GoldCount 300, client message 12 is shown naming the item built
        // from ID 1, and no request is sent.
        if(totalCoin > GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
        {
            EquipmentInfo _info = new EquipmentInfo(1, EquipmentBelongTo.PREVIEW);
            GameCenter.messageMng.AddClientMsg(12, new string[] { _info.ItemName } );
            return;
        }

        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 1230;
        // This method sends 1 and C2S_DiamondBuyAll sends 2 under the same action; that value is
        // the only difference between the two requests.
        msg.data = 1;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_DiamondBuyAll()
    {
        if (null == GameCenter.mainPlayerMng.MainPlayerInfo)
        {
            UnityEngine.Debug.LogError("主角数据管为空，钻石购买全部的操作中断，负责人：张三");
            return;
        }
        // Bound and unbound diamonds count together: 40 plus 60 covers a totalDiamond of 100,
        // because only a strictly greater total blocks the request.
        if (totalDiamond > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount)
        {
            EquipmentInfo _info = new EquipmentInfo(2, EquipmentBelongTo.PREVIEW);
            GameCenter.messageMng.AddClientMsg(12, new string[] { _info.ItemName });
            return;
        }

        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 1230;
        msg.data = 2;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Unlike the buy-all methods, no balance check runs on the client before this request is sent.
    /// </summary>
    public void C2S_CoinBuy(int _id)
    {
        pt_action_two_int_d012 msg = new pt_action_two_int_d012();
        msg.action = 1229;
        msg.data_One = 1;
        msg.data_Two = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_DiamondBuy(int _id)
    {
        pt_action_two_int_d012 msg = new pt_action_two_int_d012();
        msg.action = 1229;
        msg.data_One = 2;
        msg.data_Two = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Orders entries by ascending ConfigID; List.Sort is unstable, so entries with equal IDs can
    /// end up in any order.
    /// </summary>
    private int CampareEvent(SystemFindBackItemInfo _left, SystemFindBackItemInfo _right)
    {
        if(_left.ConfigID < _right.ConfigID)
        {
            return -1;
        }
        if(_left.ConfigID > _right.ConfigID)
        {
            return 1;
        }
        return 0;
    }
}
