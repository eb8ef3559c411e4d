/*
 * Keeps the player's peak-level point allocation in three tables keyed by property tag, split by
 * the attribute config's propType 1, 2 or 3, along with the separately pushed yuanGodLv. Init
 * registers two server handlers, zeroes every configured peak tag and subscribes to base-info
 * updates so that level changes recheck the red point. Point messages overwrite per-tag values, or
 * reset everything to zero when the list is empty. The red point is then recomputed by comparing
 * the points available for the current stage and level against each table's sum. The C2S methods
 * only send requests, and state changes only when a reply arrives.
 */
using st.net.NetBase;
using System;
using System.Collections.Generic;

public class PeakLevelMng
{

    //战斗的属性值
    public Action UpdatePeakLevel;
    public Action<bool, int> OnPointUpdate;
    /// <summary>
    /// Values are read back as int when the point properties sum them.
    /// </summary>
    FDictionary peakAttValueDic = new FDictionary();
    //战斗的属性值
    FDictionary peakDefValueDic = new FDictionary();
    //战斗的属性值
    FDictionary peakComValueDic = new FDictionary();

    public bool IsHavePoint = true;

    public PeakLevelMng() { }

    public static PeakLevelMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.peakLevelMng == null)
        {
            var act = new PeakLevelMng();
            act.Init(_mng);
            return act;
        }
        else
        {
            GameCenter.peakLevelMng.UnRegist(_mng);
            GameCenter.peakLevelMng.Init(_mng);
            return GameCenter.peakLevelMng;
        }
    }
    /// <summary>
    /// AddAllPeakTag runs before any server data arrives, so the three tables already list every
    /// configured tag with value 0.
    /// </summary>
    void Init(MainPlayerMng _mng)
    {
        MsgHander.Regist((int)S2CProtoNum.sc_push_paragon_level, S2C_GetPeakLevelPoint);
        MsgHander.Regist((int)S2CProtoNum.sc_yuanshen_passive_info, S2C_GetYuanGodLv);
        //重新排列成员  初始化为0
        AddAllPeakTag();
        if (_mng != null)
        {
            // UnRegist removes this handler through the manager it is given, so the same manager
            // should be passed there.
            _mng.MainPlayerInfo.OnBaseUpdate += LvUpdatePeakRedPoint;
        }


    }

    void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist((int)S2CProtoNum.sc_push_paragon_level, S2C_GetPeakLevelPoint);
        MsgHander.UnRegist((int)S2CProtoNum.sc_yuanshen_passive_info, S2C_GetYuanGodLv);
        if (_mng != null)
        {
            _mng.MainPlayerInfo.OnBaseUpdate -= LvUpdatePeakRedPoint;
        }
    }

    public FDictionary PeakAttValueDic
    {
        get { return peakAttValueDic; }
    }
    /// <summary>
    /// Recomputed on every read as the sum of all values in the Att table. DefPoint and ComPoint do
    /// the same for their tables.
    /// </summary>
    public int AttPoint
    {
        get
        {
            int attPoint = 0;
            foreach (int value in peakAttValueDic.Values)
            {
                attPoint += value;
            }
            return attPoint;
        }
    }
    public FDictionary PeakDefValueDic
    {
        get { return peakDefValueDic; }
    }
    public int DefPoint
    {
        get
        {
            int defPoint = 0;
            foreach (int value in peakDefValueDic.Values)
            {
                defPoint += value;
            }
            return defPoint;
        }
    }
    public FDictionary PeakComValueDic
    {
        get { return peakComValueDic; }
    }
    public int ComPoint
    {
        get
        {
            int comPoint = 0;
            foreach (int value in peakComValueDic.Values)
            {
                comPoint += value;
            }
            return comPoint;
        }
    }
    #region  协议


    /// <summary>
    /// 获取可分配属性点信息
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetPeakLevelPoint(Pt _pt)
    {
        pt_paragon_level_d147 pt = _pt as pt_paragon_level_d147;
        if (pt != null)
        {

            // An empty list is treated as nothing allocated, so all tags are reset to 0. A
            // non-empty list updates only the tags it names, and other tags keep their previous
            // values.
            if (pt.paragon_level.Count > 0)
            {
                for (int i = 0; i < pt.paragon_level.Count; i++)
                {
                    // The attribute config's propType decides which table receives the value. Tags
                    // with any other propType are dropped.
                    int _propType = ConfigMng.Instance.GetAttributeTypeRef((ActorPropertyTag)pt.paragon_level[i].prop_type).propType;
                    switch (_propType)
                    {
                        case 1:
                            peakAttValueDic[(ActorPropertyTag)pt.paragon_level[i].prop_type] = (int)pt.paragon_level[i].prop_val;
                            break;
                        case 2:
                            peakDefValueDic[(ActorPropertyTag)pt.paragon_level[i].prop_type] = (int)pt.paragon_level[i].prop_val;
                            break;
                        case 3:
                            peakComValueDic[(ActorPropertyTag)pt.paragon_level[i].prop_type] = (int)pt.paragon_level[i].prop_val;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                AddAllPeakTag();
            }
            // The red point is refreshed before UpdatePeakLevel listeners run.
            RefreshPeakRedPoint();
            if (UpdatePeakLevel != null) UpdatePeakLevel();

        }
    }


    /// <summary>
    /// 重置属性点协议
    /// </summary>
    public void C2S_AskResetPeakPoint()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)C2SProtoNum.cs_paragon_level_reset;
        NetMsgMng.SendMsg(pt);
    }


    /// <summary>
    /// 获取所有可分配属性点
    /// </summary>
    public void C2S_AskAllPeakPoint()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)C2SProtoNum.ds_cs_paragon_level_all;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// Both arguments are sent as uint, so callers should pass non-negative values.
    /// </summary>
    public void C2S_AddPeakPoint(int tagID, int tagNum)
    {
        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = (int)C2SProtoNum.cs_paragon_level_up;
        _pt.data_One = (uint)tagID;
        _pt.data_Two = (uint)tagNum;
        NetMsgMng.SendMsg(_pt);

    }
    /// <summary>
    /// Clears all three tables before refilling them, so tags no longer in config disappear. Tags
    /// whose propType is not 1, 2 or 3 are left out of every table.
    /// </summary>
    protected void AddAllPeakTag()
    {
        List<AttributeTypeRef> allTagList = ConfigMng.Instance.GetAllPeakTag();
        peakAttValueDic.Clear();
        peakDefValueDic.Clear();
        peakComValueDic.Clear();
        for (int i = 0; i < allTagList.Count; i++)
        {
            switch (allTagList[i].propType)
            {
                case 1:
                    peakAttValueDic[(ActorPropertyTag)allTagList[i].id] = 0;
                    break;
                case 2:
                    peakDefValueDic[(ActorPropertyTag)allTagList[i].id] = 0;
                    break;
                case 3:
                    peakComValueDic[(ActorPropertyTag)allTagList[i].id] = 0;
                    break;
            }
        }
    }
    #endregion
    //升级属性并且判断是否有点
    void LvUpdatePeakRedPoint(ActorBaseTag _tag, int _value, bool _bool)
    {
        // Only Level changes matter, because the point budget depends on level.
        if (_tag == ActorBaseTag.Level)
        {

           RefreshPeakRedPoint();
        }
    }

    /// <summary>
    /// Does nothing below stage 1, so the tip keeps its previous state. The budget is the level
    /// row's newPeakPoint (0 when there is no row) plus the stage times the value from
    /// GetParaRef(1067). Each table is compared against that same budget. For example, with stage
    /// 2, a parameter value of 10 and newPeakPoint 5, the budget is 25. If AttPoint is 25 and
    /// DefPoint is 20, the 5 unspent Def points turn the red point on.
    /// </summary>
    void RefreshPeakRedPoint()
    {
        if (GameCenter.mainPlayerMng.curPlayerStage >= 1)
        {
            

            PeakLevelRef _peakRef = ConfigMng.Instance.GetPeakLvRef(GameCenter.mainPlayerMng.MainPlayerInfo.Level);
            var basePointB = 0;
            if (_peakRef != null)
            {
                basePointB = _peakRef.newPeakPoint;
                
            }
            var basePointA = (GameCenter.mainPlayerMng.curPlayerStage * (int)ConfigMng.Instance.GetParaRef(1067).val);
            var points = basePointB + basePointA;
            int attPoint = points - AttPoint;
            int defPoint = points - DefPoint;
            int comPoint = points - ComPoint;
            if (attPoint > 0 || defPoint > 0 || comPoint > 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.PEAKLV);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.PEAKLV);
            }
        }
    }

    #region 元神等级
    public int yuanGodLv;   //元神等级
    public Action OnGetYuanGodEvent;    //领取元神等级时间
    /// <summary>
    /// Overwrites yuanGodLv with the pushed value, then notifies OnGetYuanGodEvent listeners.
    /// </summary>
    void S2C_GetYuanGodLv(Pt _pt)
    {
        pt_yuanshen_info_d604 _info = _pt as pt_yuanshen_info_d604;
        if (_info != null)
        {
            yuanGodLv = (int)_info.lv;
            if (OnGetYuanGodEvent != null)
                OnGetYuanGodEvent();
        }
    }
    /// <summary>
    /// Sends only the action code. yuanGodLv changes only when S2C_GetYuanGodLv receives a message.
    /// </summary>
    public void C2S_AskYuanGodData()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)C2SProtoNum.cs_yuanshen_passive_info;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_AskUpYuanGodLv()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)C2SProtoNum.cs_yuanshen_passive_lvup;
        NetMsgMng.SendMsg(pt);
    }
    #endregion
}
