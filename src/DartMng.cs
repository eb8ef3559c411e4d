/*
 * Holds escort-cart activity state received from the server and sends the related requests. Init
 * registers six packet handlers. Each handler caches its packet or derived values in public
 * fields, then fires a matching event, and UnRegist removes the handlers and drops the cached
 * packets. The position handler can also send the main player toward the cart when
 * IsNeedRefreshPos and IsStartAlongDartAI are both set. The Is methods combine configured times,
 * MainPlayerMng.TimeDate and the current scene to decide whether an activity is open.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using st.net.NetBase;

public class DartMng
{
    public pt_escort_info_d27e dartProcessData; //镖车状态，镖车进度，镖车守卫数量
    public System.Action<pt_escort_info_d27e> OnGetProGressRewardEvent;    //状态变化，进度变化，守卫数量变化事件

    public int finishKillNum;    //镖车被摧毁数量
    public int finishProtectedNum;   //镖车守护数量
    public List<EquipmentInfo> finishGetItem = new List<EquipmentInfo>();   //玩家获取的物品
    public System.Action OnGetHideDartUIEvent;    

    public int curRewardLev = 1;    //当前终极宝藏等级
    public System.Action OnGetDartRewardLevEvent;

    public pt_escort_car_info_d288 dartCarAlongInfo;
    public System.Action OnGetDartCarAlongInfoEvent;

    //-----------------随行运镖

    public int getRewardNum;    //领取随行运镖次数

    public pt_escort_car_pos_d289 dartCarPosData;
    public System.Action<float> OnGetDartPosEvent;

    public bool IsStartAlongDartAI = false; //表示开始镖车刷怪机制
    public bool IsNeedRefreshPos = false;   //刷新镖车位置
    public Vector3 newDartPos;

    //================地点宝箱================
    public pt_city_box_data_d28c cityGetChestData;
    public System.Action OnGetCityChestDataEvent;

    /// <summary>
    /// Reuses GameCenter.dartMng when present, unregistering its handlers before registering them
    /// again.
    /// </summary>
    public static DartMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.dartMng == null)
        {
            DartMng newmng = new DartMng();
            newmng.Init(_mng);
            return newmng;
        }
        else
        {
            GameCenter.dartMng.UnRegist();
            GameCenter.dartMng.Init(_mng);
            return GameCenter.dartMng;
        }
    }

    private void Init(MainPlayerMng _mng)
    {
        MsgHander.Regist(53884, S2C_GetDartRewardLev);
        MsgHander.Regist(53885, S2C_GetDartActData);
        MsgHander.Regist(53886, S2C_GetProgressDartData);
        
        MsgHander.Regist(53896, S2C_GetPlayerAlongDartInfo);
        MsgHander.Regist(53897, S2C_GetDartPos);

        MsgHander.Regist(53900, S2C_GetCityGetChestData);
    }

    private void UnRegist()
    {
        MsgHander.UnRegist(53884, S2C_GetDartRewardLev);
        MsgHander.UnRegist(53885, S2C_GetDartActData);
        MsgHander.UnRegist(53886, S2C_GetProgressDartData);

        MsgHander.UnRegist(53896, S2C_GetPlayerAlongDartInfo);
        MsgHander.UnRegist(53897, S2C_GetDartPos);
        MsgHander.UnRegist(53900, S2C_GetCityGetChestData);

        // Only the cached packets and getRewardNum reset. curRewardLev, the finish counters,
        // finishGetItem and the two AI flags keep their values across a re-create.
        dartProcessData = null;
        dartCarAlongInfo = null;
        dartCarPosData = null;
        cityGetChestData = null;
        getRewardNum = 0;
    }

    private void S2C_GetDartRewardLev(Pt _pt)
    {
        pt_escort_reward_lev_d27c pt = _pt as pt_escort_reward_lev_d27c;
        if (pt != null)
        {
            // curRewardLev stays at its initial 1 until the first such packet arrives.
            curRewardLev = pt.lev;
            if (OnGetDartRewardLevEvent != null)
            {
                OnGetDartRewardLevEvent();
            }
        }
    }


    private void S2C_GetProgressDartData(Pt _pt)
    {
        pt_escort_info_d27e pt = _pt as pt_escort_info_d27e;
        if (pt != null)
        {
            dartProcessData = pt;
            if (OnGetProGressRewardEvent != null)
            {
                OnGetProGressRewardEvent(dartProcessData);
            }
        }
    }

    private void S2C_GetDartActData(Pt _pt)
    {
        pt_escort_reward_d27d pt = _pt as pt_escort_reward_d27d;
        if (pt != null)
        {
            finishKillNum = (int)pt.destroy_num;
            finishProtectedNum = (int)pt.succ_num;
            // The item list is rebuilt from this packet, with each item as a PREVIEW
            // EquipmentInfo, before the finish UI opens and the hide event fires.
            finishGetItem.Clear();
            for (int i = 0; i < pt.items.Count; i++)
            {
                EquipmentInfo equip = new EquipmentInfo((int)pt.items[i].item_id, (int)pt.items[i].item_num, EquipmentBelongTo.PREVIEW);
                finishGetItem.Add(equip);
            }
            GameCenter.uIMng.SwitchToUI(GUIType.DARTACTFINSH, GUIType.NONE);
            if (OnGetHideDartUIEvent != null)
            {
                OnGetHideDartUIEvent();
            }
        }
    }

    private void S2C_GetPlayerAlongDartInfo(Pt _pt)
    {
        pt_escort_car_info_d288 pt = _pt as pt_escort_car_info_d288;
        if (pt != null)
        {
            dartCarAlongInfo = pt;
            // getRewardNum feeds the cap of 3 in IsInAlongDartActTimeAndScene.
            getRewardNum = (int)pt.num;
            if (OnGetDartCarAlongInfoEvent != null)
            {
                OnGetDartCarAlongInfoEvent();
            }
        }
    }

    private void S2C_GetDartPos(Pt _pt)
    {
        pt_escort_car_pos_d289 pt = _pt as pt_escort_car_pos_d289;
        if (pt != null)
        {
            dartCarPosData = pt;
            // Only x and z form the target, with height 0. The packet's y goes to
            // OnGetDartPosEvent instead.
            newDartPos = new Vector3(pt.x, 0, pt.z);
            if (IsNeedRefreshPos)
            {
                if (IsStartAlongDartAI)
                {
                    // The redirect needs both flags. GoDarkALong is tried only when the player is
                    // not already in ALONGDARK; if it returns false, the player stops and goes to
                    // the cart position in the current scene.
                    if (GameCenter.curMainPlayer.CurFSMState != MainPlayer.EventType.ALONGDARK && !GameCenter.curMainPlayer.GoDarkALong())
                    {
                        GameCenter.curMainPlayer.StopCurAction();
                        GameCenter.curMainPlayer.GoToScene(GameCenter.curGameStage.SceneID, newDartPos);
                    }
                }
            }
            if (OnGetDartPosEvent != null)
            {
                OnGetDartPosEvent(pt.y);
            }
        }
    }

    protected void S2C_GetCityGetChestData(Pt _pt)
    {
        pt_city_box_data_d28c pt = _pt as pt_city_box_data_d28c;
        if (pt != null)
        {
            cityGetChestData = pt;
            if (OnGetCityChestDataEvent != null)
            {
                OnGetCityChestDataEvent();
            }
        }
    }

    public void C2S_ReqRefreshDartCar()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 134;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_ReqUplevDartCar()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 135;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_ReqGoToScene()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 137;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_ReqGoToAlongDartScene()
    {
        // If the player is already in the activity scene, client message 1101 is shown instead of
        // a delivery.
        if (GameCenter.curGameStage.SceneID != 5000003)
        {
            // The target is set before the call because C2S_TryDeliver sends whatever
            // targetSceneId holds. It sends nothing while the player is flying.
            GameCenter.crossMapDeliverMng.targetSceneId = 5000003; //随行镖车活动场景
            GameCenter.crossMapDeliverMng.C2S_TryDeliver();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(1101);
        }
    }

    /// <summary>
    /// 随行的镖车活动请求镖车位置数据
    /// </summary>
    public void C2S_ReqDartPos(bool _isNeedRefreshPos)
    {
        // The flag is set before sending so that S2C_GetDartPos sees it on the reply. It also
        // stays set for any later position packets.
        IsNeedRefreshPos = _isNeedRefreshPos;
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 147;
        NetMsgMng.SendMsg(pt);
    }

    public bool IsInDart()
    {
        bool bFlag = false;
        NewdartRef dartData = ConfigMng.Instance.GetDartActRef(GameCenter.mainPlayerMng.MainPlayerInfo.Camp);
        if (dartData != null)
        {
            // Config times get ":00" appended and parse as times of the current day; for example,
            // 20:30 becomes 20:30:00. A result of 0 from JugeMentTimeIsInside counts as inside the
            // window.
            DateTime otime = Convert.ToDateTime(dartData.opentime + ":00");
            DateTime etime = Convert.ToDateTime(dartData.endtime + ":00");
            DateTime now = GameCenter.mainPlayerMng.TimeDate;

            // The player must also be in the config's bornScene. A missing config for the player's
            // camp yields false.
            bFlag = GameCenter.timeMng.JugeMentTimeIsInside(otime, etime, now) == 0
                && GameCenter.mainPlayerMng.MainPlayerInfo.SceneID == dartData.bornScene;
        }
        return bFlag;
    }

    public bool IsInAlongDartActTimeAndScene()
    {
        bool bFlag = false;
        ParaConfigRef alongSceneParaConfig = ConfigMng.Instance.GetParaRef(1079);
        // Falls back to scene 5000017 when parameter row 1079 is missing.
        int alongSceneID = alongSceneParaConfig != null ? (int)alongSceneParaConfig.val : 5000017;

        // Also turns false once getRewardNum reaches 3; for example, 2 gives true and 3 gives
        // false.
        bFlag = IsInAlongDartActTime() && GameCenter.mainPlayerMng.MainPlayerInfo.SceneID == alongSceneID && this.getRewardNum < 3;
        return bFlag;
    }

    public bool IsInAlongDartActTime()
    {
        bool bFlag = false;
        ParaConfigRef aOpenTime = ConfigMng.Instance.GetParaRef(1077);
        DateTime otime = Convert.ToDateTime(aOpenTime.des + ":00");
        ParaConfigRef eOpenTime = ConfigMng.Instance.GetParaRef(1078);
        DateTime etime = Convert.ToDateTime(eOpenTime.des + ":00");
        DateTime now = GameCenter.mainPlayerMng.TimeDate;

        // The window comes from the des text of parameter rows 1077 and 1078, parsed the same way
        // as in IsInDart.
        bFlag = GameCenter.timeMng.JugeMentTimeIsInside(otime, etime, now) == 0;
        return bFlag;
    }

    public bool IsInCityGetChestTime()
    {
        bool bFlag = false;
        ParaConfigRef aOpenTime = ConfigMng.Instance.GetParaRef(1089);
        DateTime otime = Convert.ToDateTime(aOpenTime.des + ":00");
        ParaConfigRef eOpenTime = ConfigMng.Instance.GetParaRef(1090);
        DateTime etime = Convert.ToDateTime(eOpenTime.des + ":00");
        DateTime now = GameCenter.mainPlayerMng.TimeDate;

        bFlag = GameCenter.timeMng.JugeMentTimeIsInside(otime, etime, now) == 0;
        // Being inside the time window is not enough: the current stage must also be a CITY scene.
        return bFlag && GameCenter.curGameStage.SceneType == SceneType.CITY;
    }

}
