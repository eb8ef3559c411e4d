/*
 * Keeps the player's relic state from three server messages: the full list rebuilds beliefDic and
 * the active relic id, the level reply updates one BeliefInfo, and the skill reply changes
 * curChooseBelief. Each handler fires its own Action so open windows can refresh. Requests go out
 * through NetMsgMng, and the full list is asked for as soon as Init registers the handlers. Relic
 * red points are recounted when a player base value in the fragment tag range changes or an
 * upgrade reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
/// <summary>
/// 信条管理类
/// </summary>
public class BeliefMng
{
    public System.Action OnAllBeliefUpdate;
    public System.Action OnLevUpdate;
    public System.Action OnEquLevUpdate;
    /// <summary>
    /// 所有服务端数据
    /// </summary>
    public Dictionary<int, BeliefInfo> beliefDic = new Dictionary<int, BeliefInfo>();
    /// <summary>
    /// Id of the relic whose active skill is in use, as sent by the server; -1 until the first full
    /// list or skill reply arrives.
    /// </summary>
    public int curChooseBelief = -1;

    /// <summary>
    /// A second call reuses the existing instance, unregistering first so that message handlers and
    /// player events are not bound twice when Init binds them again.
    /// </summary>
    public static BeliefMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.beliefMng == null)
        {
            BeliefMng mng = new BeliefMng();
            mng.Init(_mng);
            return mng;
        }
        else
        {
            GameCenter.beliefMng.UnRegist(_mng);
            GameCenter.beliefMng.Init(_mng);
            return GameCenter.beliefMng;
        }
    }

    protected void Init(MainPlayerMng _mng)
    {
        MsgHander.Regist(0xD009, S2C_GotAllBeliefData);
        MsgHander.Regist(0xD01B, S2C_GotUpBelief);
        MsgHander.Regist(0xD01E, S2C_GotEquSkill);
        if (_mng != null)
        {
            _mng.UpdateOpenFun += SysFunOpen;
            _mng.MainPlayerInfo.OnBaseUpdate += BeliefRedTip;
        }
        C2S_RequestAllBeliefData();
    }

    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist(0xD009, S2C_GotAllBeliefData);
        MsgHander.UnRegist(0xD01B, S2C_GotUpBelief);
        MsgHander.UnRegist(0xD01E, S2C_GotEquSkill);
        if (_mng != null)
        {
            _mng.UpdateOpenFun -= SysFunOpen;
            _mng.MainPlayerInfo.OnBaseUpdate -= BeliefRedTip;
        }
    }

    protected void S2C_GotAllBeliefData(Pt _info)
    {
        pt_lost_item_d009 pt = _info as pt_lost_item_d009;
        if (pt == null)
        {
            Debug.LogError("d009服务端数据有问题，找王明！");
            return;
        }
        beliefDic.Clear();
        curChooseBelief = (int)pt.active_id;
        for(int i = 0; i< pt.lost_item_list.Count;i++)
        {
            lost_list info = pt.lost_item_list[i];
            // Entries are keyed by lost_id, so a repeated id keeps only the last entry of the
            // list.
            beliefDic[(int)info.lost_id] = new BeliefInfo(info);
        }
        if (OnAllBeliefUpdate != null)
        {
            OnAllBeliefUpdate();
        }
    }

    protected void S2C_GotUpBelief(Pt _info)
    {
        pt_lost_item_lev_d01b pt = _info as pt_lost_item_lev_d01b;
        if(pt == null)
        {
            Debug.LogError("d01b数据有问题，找王明！");
            return;
        }
        // The id must already be in beliefDic from the full list, since the indexer is used rather
        // than TryGetValue.
        BeliefInfo info = beliefDic[(int)pt.itemid];
        if(info != null)
        {
            info.Update(pt);
        }
        if (OnLevUpdate != null)
        {
            OnLevUpdate();
        }
        // Passes the first fragment tag so that BeliefRedTip's range check lets the recount run.
        BeliefRedTip(ActorBaseTag.JKCPiece,0,false);
    }

    protected void S2C_GotEquSkill(Pt _info)
    {
        pt_lost_item_active_d01e pt = _info as pt_lost_item_active_d01e;
        if(pt == null)
        {
            Debug.LogError("d01e服务端数据有问题，找王明！");
            return;
        }
        curChooseBelief = (int)pt.itemid;
        if (OnEquLevUpdate != null)
        {
            OnEquLevUpdate();
        }
    }

    /// <summary>
    /// 打开信条界面
    /// </summary>
    public void C2S_OpenBelief()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 123 });
    }

    /// <summary>
    /// 请求所有信条数据
    /// </summary>
    public void C2S_RequestAllBeliefData()
    {
        NetMsgMng.SendMsg(new pt_action_d002(){action = 4});
    }

    /// <summary>
    /// 遗物碎片提升
    /// </summary>
    public void C2S_RequestUpBelief(int _id)
    {
       NetMsgMng.SendMsg(new pt_action_int_d003(){action = 6,data = (ulong)_id});
    }

    /// <summary>
    /// 请求激活或修改遗物主动技能
    /// </summary>
    public void C2S_RequesSkillAct(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 7, data = (ulong)_id });
    }

    /// <summary>
    /// 获取当前技能icon
    /// </summary>
    public string GetDefaultSkillIcon()
    {
        string icon = string.Empty;
        RelicRef itemRef = null;
        // With no relic chosen yet, relic 1's skill icon is used; a missing relic or skill row
        // gives an empty string.
        if(curChooseBelief<0)
        {
           itemRef =  ConfigMng.Instance.GetRelicRef(1);
        }
        else
        {            
           itemRef = ConfigMng.Instance.GetRelicRef(curChooseBelief);
        }
        if (itemRef != null)
        {
            SkillMainConfigRef skillRef = ConfigMng.Instance.GetSkillMainConfigRef(itemRef.skill);
            if (skillRef != null)
            {
                icon = skillRef.skillIcon;
            }
        }
        return icon;
    }

    void SysFunOpen(int _id)
    {
        // The opened function id is mapped through the system-open table; only the relic function
        // sends the open request.
        FunctionType sysId = (FunctionType)ConfigMng.Instance.GetSysOpenRef(_id).sysId;
        if (sysId == FunctionType.Relic)
        {
            C2S_OpenBelief();
        }
    }

    public void BeliefRedTip(ActorBaseTag _tag, int _i, bool _a)
    {
        bool red = false;
        // Tags outside the fragment range return without touching the red point, so unrelated base
        // updates leave it as it was.
        if (_tag >= ActorBaseTag.JKCPiece && _tag <= ActorBaseTag.ZHBPiece)
        {
            if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Relic))
            {
                // The red point shows if any relic can be upgraded; with the function locked or
                // beliefDic empty, red stays false and the point is removed.
                foreach (BeliefInfo info in beliefDic.Values)
                {
                    if (info != null && info.RelicCanUp)
                    {
                        red = true;
                        break;
                    }
                    else
                    {
                        red = false;
                    }
                }
            }
            if (red)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Relic);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Relic);
            }
        }
    }
}
