/*
 * Tracks the server-opening activities for the main player: a table of activity info built from
 * config, the server's open-day count, and a red-point flag for each activity. Init registers
 * three server message handlers, loads the config table and asks for the open day. The day reply
 * picks every activity whose open/end range contains that day and requests each one's data.
 * Activity-data and progress replies update the matching entry's reward state and recompute its
 * red point, which in turn drives the shared function-tip red point. CreateNew reuses the existing
 * GameCenter instance, removing its handlers and clearing its state before Init registers them
 * again.
 */
using System.Collections.Generic;
using st.net.NetBase;
using System;

public class OpenServiceMng
{
    public int curOpenServiceDay = 0;   //当前服务器开服天数
    /// <summary>
    /// Keyed by activity type and filled only from config rows, so replies for types not configured
    /// here are ignored.
    /// </summary>
    public Dictionary<OpenServiceType, OpenServiceInfo> openServiceInfoDic = new Dictionary<OpenServiceType, OpenServiceInfo>();
    public Action OnGetOpenServiceDataEvent;

    /// <summary>
    /// Points at the entry that most recently received a full activity-info reply; stays null until
    /// one arrives.
    /// </summary>
    public OpenServiceInfo curOpenServiceInfo;

    /// <summary>
    /// Keeps UpLevHero until a day reply finds at least one open activity, then takes the first
    /// open type.
    /// </summary>
    public OpenServiceType curNeedOpenType = OpenServiceType.UpLevHero;
    public Action OnGetRedPointEvent;
    /// <summary>
    /// Set to true by Init and reset to false by UnRegist.
    /// </summary>
    public bool firstOpenServiceRed = false;
    public OpenServiceMng() { }

    /// <summary>
    /// Reuses the existing instance when there is one. UnRegist runs first so the handlers are
    /// removed before Init adds them again, and the day and table are cleared before they are
    /// reloaded.
    /// </summary>
    public static OpenServiceMng CreateNew(MainPlayerMng _mng)
    {
        if(GameCenter.openServiceMng == null)
        {
            var act = new OpenServiceMng();
            act.Init(_mng);
            return act;
        }
        else
        {
            GameCenter.openServiceMng.UnRegist(_mng);
            GameCenter.openServiceMng.Init(_mng);
            return GameCenter.openServiceMng;
        }
    }
    void Init(MainPlayerMng _mng)
    {
        MsgHander.Regist((int)S2CProtoNum.sc_open_svr_punch_top_info, S2C_GetOpenServiceActInfo);
        MsgHander.Regist((int)S2CProtoNum.sc_open_svr_dayinfo, S2C_GetOpenServiceActDay);
        MsgHander.Regist((int)S2CProtoNum.sc_update_punch_num, S2C_GetOpenServiceRed);
        InitLocalData();
        // Sent after InitLocalData, so the table is already filled when the day reply is matched
        // against it.
        C2S_GetCurOpenDay();
        firstOpenServiceRed = true;
    }
    void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist((int)S2CProtoNum.sc_open_svr_punch_top_info, S2C_GetOpenServiceActInfo);
        MsgHander.UnRegist((int)S2CProtoNum.sc_open_svr_dayinfo, S2C_GetOpenServiceActDay);
        MsgHander.UnRegist((int)S2CProtoNum.sc_update_punch_num, S2C_GetOpenServiceRed);
        openServiceInfoDic.Clear();
        curOpenServiceDay = 0;
        curOpenServiceInfo = null;
        firstOpenServiceRed = false;
    }

    /// <summary>
    /// 从配置表获取
    /// </summary>
    void InitLocalData()
    {
        // The table is rebuilt from config on every Init, so entries come only from configured
        // activities, keyed by the type of each row.
        openServiceInfoDic.Clear();
        var refTable = ConfigMng.Instance.GetOpenServiceActRefTable();
        foreach (OpenServiceActRef openServiceType in refTable.Values)
        {
            var info = new OpenServiceInfo(openServiceType);
            if(info != null)
            {
                // The indexer overwrites, so if two config rows share a type, the later row in
                // enumeration order wins.
                openServiceInfoDic[(OpenServiceType)openServiceType.type] = info;
            }
        }
    }

    /// <summary>
    /// 协议：获取开服活动信息
    /// </summary>
    /// <param name="_info"></param>
    protected void S2C_GetOpenServiceActInfo(Pt _info)
    {
        pt_open_svr_punch_top_d523 pt = _info as pt_open_svr_punch_top_d523;
        if(pt != null)
        {
            // A reply for an unknown act_id changes nothing, but OnGetOpenServiceDataEvent still
            // fires.
            if(openServiceInfoDic.ContainsKey((OpenServiceType)pt.act_id))
            {
                var info = openServiceInfoDic[(OpenServiceType)pt.act_id];
                if(info != null)
                {
                    curOpenServiceInfo = info;
                    info.UpdateOpenServiceInfo(pt);
                    // my_num is the player's progress value, which UpdateRefRedPoint compares
                    // against each reward's otherNeed.
                    UpdateRefRedPoint(info, (int)pt.my_num);
                }
            }
            if(OnGetOpenServiceDataEvent != null)
            {
                OnGetOpenServiceDataEvent();
            }
        }
    }
    protected void S2C_GetOpenServiceActDay(Pt _info)
    {
        pt_open_svr_dayinfo_d524 pt = _info as pt_open_svr_dayinfo_d524;
        if (pt != null)
        {
            curOpenServiceDay = (int)pt.open_svr_day;
            // Bounds are inclusive. For example, on day 3 an activity with OpenTime 1 and EndTime
            // 3 is included, and one with OpenTime 4 is not.
            var info = GetCurOpenTypeFormDay(curOpenServiceDay);
            //请求所有开启活动的数据
            for (int i = 0; i < info.Count; i++)
            {
                C2S_ReqOpenServiceInfo(info[i]);
            }
            if(info.Count > 0)
            {
                // The first type in the dictionary's enumeration order, not necessarily the
                // earliest-starting activity.
                curNeedOpenType = info[0];
            }
        }
    }

    /// <summary>
    /// Progress-only update: it recomputes the red point but leaves curOpenServiceInfo unchanged
    /// and does not raise the data event.
    /// </summary>
    public void S2C_GetOpenServiceRed(Pt _info)
    {
        pt_update_punch_num_d525 pt = _info as pt_update_punch_num_d525;
        if(pt != null)
        {
            if (openServiceInfoDic.ContainsKey((OpenServiceType)pt.act_id))
            {
                var info = openServiceInfoDic[(OpenServiceType)pt.act_id];
                if (info != null)
                {
                    UpdateRefRedPoint(info, (int)pt.my_num);
                }
            }
        }
    }

    /// <summary>
    /// 获取具体活动信息
    /// </summary>
    /// <param name="_type"></param>
    public void C2S_ReqOpenServiceInfo(OpenServiceType _type)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)C2SProtoNum.cs_base_punch_top_info;
        pt.data = (uint)_type;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// 领取具体活动的奖励
    /// </summary>
    public void C2S_AskGetLevelReward(int _type, int _id)
    {
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = (int)C2SProtoNum.cs_get_award_punch;
        pt.data_One = (uint)_type;
        pt.data_Two = (uint)_id;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// 获取开服天数
    /// </summary>
    public void C2S_GetCurOpenDay()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)C2SProtoNum.cs_open_svr_dayinfo;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// Only parameters with minRank and maxRank both 0 are checked. One of these lights the point
    /// if its id is not yet in HaveGetRewardList and _myValue reaches otherNeed. For example, with
    /// otherNeed 50, a value of 60 and an unclaimed id, the result is true. The break is needed
    /// because each later matching parameter would otherwise overwrite the flag.
    /// </summary>
    void UpdateRefRedPoint(OpenServiceInfo _info, int _myValue)
    {
        var showRedPoint = false;
        if(_info != null)
        {
            for (int i = 0; i < _info.Parameter.Count; i++)
            {
                var param = _info.Parameter[i];
                if(param != null)
                {
                    if(param.maxRank == 0 && param.minRank == 0)
                    {
                        showRedPoint = !_info.HaveGetRewardList.Contains(param.id) && _myValue >= param.otherNeed;
                        if (showRedPoint)
                            break;
                    }
                }
            }
            _info.ShowRedPoint = showRedPoint;
        }
        if(OnGetRedPointEvent != null)
        {
            OnGetRedPointEvent();
        }
        // Scans every activity, so a red point on any other activity keeps the shared tip on after
        // this one turns off.
        foreach (var info in openServiceInfoDic.Values)
        {
            if (info.ShowRedPoint)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.OpenServiceAct);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.OpenServiceAct);
    }
    List<OpenServiceType> GetCurOpenTypeFormDay(int _day)
    {
        var curOpenList = new List<OpenServiceType>();
        foreach(var info in openServiceInfoDic.Values)
        {
            var canOpen = _day >= info.OpenTime && _day <= info.EndTime;
            if(canOpen)
            {
                curOpenList.Add((OpenServiceType)info.Type);
            }
        }
        return curOpenList;
    }

    /// <summary>
    /// True only once the open day is past FightRank's EndTime plus one. With EndTime 7, it becomes
    /// true from day 9. It stays false when config has no FightRank entry.
    /// </summary>
    public bool ShowOrHideBtn()
    {
        var isShow = false;
        if(openServiceInfoDic.ContainsKey(OpenServiceType.FightRank))
        {
            var info = openServiceInfoDic[OpenServiceType.FightRank];
            isShow = this.curOpenServiceDay > info.EndTime + 1;
        }
        return isShow;
    }
}
