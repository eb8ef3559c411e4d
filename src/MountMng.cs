/*
 * Holds the main player's single current mount plus a dictionary mirroring it under its config id.
 * Packets E111 to E113 create or update curMountInfo, and E111 and E112 also rebuild the
 * dictionary; each raises OnMountEquipUpdate. C2S methods send generic action packets. CreateNew
 * reuses the instance on MainPlayerMng, clearing its state and registering handlers again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 主角坐骑管理器：坐骑信息、属性变化、皮肤列表、骑乘状态以及坐骑相关的请求
/// </summary>
public class MountMng
{
    /// <summary>
    /// 坐骑列表，以坐骑配置ID为键
    /// </summary>
    protected FDictionary mountDic = new FDictionary();
    /// <summary>
    /// Returns the live dictionary, which is cleared and refilled on every E111 and E112.
    /// </summary>
    public FDictionary MountDic
    {
        get { return mountDic; }
    }

    /// <summary>
    /// 主角当前的坐骑
    /// </summary>
    protected MountInfo curMountInfo;
    public MountInfo CurMountInfo
    {
        get { return curMountInfo; }
    }

    /// <summary>
    /// 当前使用的坐骑形象ID(幻化ID)
    /// </summary>
    public int CurUse
    {
        // 0 until the first mount packet has arrived.
        get { return curMountInfo == null ? 0 : curMountInfo.CurChangeID; }
    }

    /// <summary>
    /// 上线后还没有发过下马请求
    /// </summary>
    public bool IsFirst = true;

    /// <summary>
    /// 坐骑数据(装备、皮肤、等级)变化
    /// </summary>
    public Action OnMountEquipUpdate;

    public static MountMng CreateNew(MainPlayerMng _main)
    {
        if (_main.mountMng == null)
        {
            MountMng mng = new MountMng();
            mng.Init();
            return mng;
        }
        // Unregistering before Init drops old mount data and keeps each handler registered only
        // once.
        _main.mountMng.UnRegist();
        _main.mountMng.Init();
        return _main.mountMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xE111, S2C_GetMount);//坐骑信息
        MsgHander.Regist(0xE112, S2C_MountProp);//坐骑属性变化
        MsgHander.Regist(0xE113, S2C_SkinList);//皮肤列表
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xE111, S2C_GetMount);
        MsgHander.UnRegist(0xE112, S2C_MountProp);
        MsgHander.UnRegist(0xE113, S2C_SkinList);
        mountDic.Clear();
        curMountInfo = null;
        IsFirst = true;
    }

    #region S2C
    protected void S2C_GetMount(Pt _pt)
    {
        pt_ret_ride_info_e111 msg = _pt as pt_ret_ride_info_e111;
        if (msg == null) return;
        MountData data = new MountData(msg);
        // The first E111 creates the info from the main player; later ones update the same object.
        if (curMountInfo == null)
        {
            curMountInfo = new MountInfo(data, GameCenter.mainPlayerMng.MainPlayerInfo);
        }
        else
        {
            // 已有坐骑时只更新数据，窗口挂在它身上的事件保留
            curMountInfo.Update(data);
            curMountInfo.UpdateMountInfo((int)MountPropChangeType.ID, data.configID);
            curMountInfo.UpdateMountInfo((int)MountPropChangeType.EXP, (int)data.curExp);
            curMountInfo.UpdateMountSkin(data.skinChangeList);
        }
        ResetDic();
        if (OnMountEquipUpdate != null) OnMountEquipUpdate();
    }

    protected void S2C_MountProp(Pt _pt)
    {
        pt_ret_ride_prop_e112 msg = _pt as pt_ret_ride_prop_e112;
        // Property changes that arrive before any E111 are ignored.
        if (msg == null || curMountInfo == null) return;
        for (int i = 0; i < msg.propertys.Count; i++)
        {
            // Each propertyId is passed as a MountPropChangeType code, the same codes S2C_GetMount
            // uses for ID and EXP.
            curMountInfo.UpdateMountInfo((int)msg.propertys[i].propertyId, (int)msg.propertys[i].propertyVal);
        }
        ResetDic();
        if (OnMountEquipUpdate != null) OnMountEquipUpdate();
    }

    protected void S2C_SkinList(Pt _pt)
    {
        pt_ret_skin_list_e113 msg = _pt as pt_ret_skin_list_e113;
        if (msg == null || curMountInfo == null) return;
        // The dictionary is not rebuilt here; it keeps the entry from the last E111 or E112.
        curMountInfo.UpdateMountSkin(msg.skin);
        if (OnMountEquipUpdate != null) OnMountEquipUpdate();
    }

    protected void ResetDic()
    {
        mountDic.Clear();
        // Only one entry is kept: the current mount. Both callers set curMountInfo before calling
        // this.
        mountDic[curMountInfo.ConfigID] = curMountInfo;
    }
    #endregion

    #region C2S
    /// <summary>
    /// 请求坐骑信息
    /// </summary>
    public void C2S_GetMount()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)MountAction.GETMOUNT });
    }

    /// <summary>
    /// 喂养坐骑 _num:喂养的数量
    /// </summary>
    public void C2S_FeedMount(int _num)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)MountAction.FEEDMOUNT, data = (ulong)_num });
    }

    /// <summary>
    /// 更换坐骑形象(幻化ID)
    /// </summary>
    public void C2S_ChangeMount(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)MountAction.CHANGEMOUNT, data = (ulong)_id });
    }

    /// <summary>
    /// 升级坐骑装备 _eqID:当前装备ID
    /// </summary>
    public void C2S_UpgradeEQ(int _eqID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)MountAction.UPEQ, data = (ulong)_eqID });
    }

    /// <summary>
    /// 上马(true)或下马(false)
    /// </summary>
    public void C2S_UpdateRideState(bool _ride)
    {
        // 1 means ride and 0 means walk.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)MountAction.MOUNT_RIDE_STATE, data = _ride ? 1ul : 0ul });
    }

    /// <summary>
    /// 上线后第一次进入主界面时下马步行
    /// </summary>
    public void C2S_ChangeWalk()
    {
        // The flag is cleared before sending, so it records only whether the request went out;
        // UnRegist sets it back to true.
        IsFirst = false;
        C2S_UpdateRideState(false);
    }
    #endregion
}
