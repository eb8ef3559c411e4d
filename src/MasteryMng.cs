/*
 * Tracks the player's masteries, keyed by mastery id, and the mastery red-point hint. A full-list
 * packet rebuilds masteryInfoDictionary, and a single-change packet updates one existing
 * MasteryInfo in place; each raises its own event. Refresh decides for each mastery whether level
 * and items allow an upgrade below the maximum, records that in masteryUpTipDic, and adds or
 * removes the Mastery red point. It runs on player level changes and backpack updates. Init and
 * UnRegist attach to and detach from other managers' events, and CreateNew pairs them when reusing
 * the GameCenter instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class MasteryMng
{
    public Action OnMasteryInfoListUpdate;
    public Action OnMasteryUpdate;

    protected FDictionary masteryInfoDictionary = new FDictionary();
    public FDictionary MasteryInfoDictionary { get { return masteryInfoDictionary; } }

    public static MasteryMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.masteryMng == null)
        {
            var _mgr = new MasteryMng();
            _mgr.Init(_mng);
            return _mgr;
        }
        else
        {
            GameCenter.masteryMng.UnRegist(_mng);
            GameCenter.masteryMng.Init(_mng);
            return GameCenter.masteryMng;
        }
    }

    /// <summary>
    /// Returns null for an id not in the current list.
    /// </summary>
    public MasteryInfo GetMasteryInfoById(int _id)
    {
        if (masteryInfoDictionary.ContainsKey(_id))
        {
            return masteryInfoDictionary[_id] as MasteryInfo;
        }
        else return null;
    }

    #region 红点提示
    /// <summary>
    /// Entries stay across Refresh calls and list packets; only Init and UnRegist clear them.
    /// </summary>
    public Dictionary<int, bool> masteryUpTipDic = new Dictionary<int, bool>();//专精红点提示
    protected bool canUpMastery;//是否有可升级的专精
    /// <summary>
    /// Working value reused for each mastery inside Refresh.
    /// </summary>
    protected bool canUp;
    #endregion

    /// <summary>
    /// Subscribes with +=, so a second Init without an UnRegist in between would attach RefProp and
    /// Refresh twice.
    /// </summary>
    protected void Init(MainPlayerMng _mng)
    {
        MsgHander.Regist(MsgCodes.SkillInfoList, S2C_GotMasteryInfo);
        MsgHander.Regist(MsgCodes.SkillChange, S2C_GotMastery);
        _mng.MainPlayerInfo.OnBaseUpdate += RefProp;
        GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
        masteryUpTipDic.Clear();
        masteryInfoDictionary.Clear();
        canUpMastery = false;
        canUp = false;
    }

    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist(MsgCodes.SkillInfoList, S2C_GotMasteryInfo);
        MsgHander.UnRegist(MsgCodes.SkillChange, S2C_GotMastery);
        _mng.MainPlayerInfo.OnBaseUpdate -= RefProp;
        GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
        masteryUpTipDic.Clear();
        masteryInfoDictionary.Clear();
        canUpMastery = false;
        canUp = false;
    }

    /// <summary>
    /// 收到专精数据列表
    /// </summary>
    /// <param name="_info">_info</param>
    protected void S2C_GotMasteryInfo(Pt _info)
    {
        pt_mastery_d020 infos = _info as pt_mastery_d020;
        // Cleared before the type check, so a packet of another type still empties the table
        // without raising OnMasteryInfoListUpdate.
        masteryInfoDictionary.Clear();
        if (infos != null)
        {

            int _count = infos.masterys.Count;
            if (_count > 0)
            {
                for (int i = 0; i < _count; i++)
                {
                    mastery_list _item = infos.masterys[i];
                    // The first entry for each id wins; later duplicates are skipped.
                    if (!masteryInfoDictionary.ContainsKey((int)_item.mastery_id))
                    {
                        masteryInfoDictionary[(int)_item.mastery_id] = new MasteryInfo(_item);
                    }
                }
            }
            if (OnMasteryInfoListUpdate != null)
            {
                OnMasteryInfoListUpdate();
            }
        }
    }

    /// <summary>
    /// 收到专精数据
    /// </summary>
    /// <param name="_info">_info</param>
    protected void S2C_GotMastery(Pt _info)
    {
        pt_mastery_update_d021 _pt = _info as pt_mastery_update_d021;
        if (_pt != null)
        {
            // An unknown id only logs; the update event is still raised.
            if (!masteryInfoDictionary.ContainsKey((int)_pt.mastery_id)) { Debug.Log("专精数据列表中找不到ID为" + _pt.mastery_id + "的对象，修改状态失败!"); }
            else
            {
                MasteryInfo _info1 = masteryInfoDictionary[(int)_pt.mastery_id] as MasteryInfo;
                if (_info1 != null)
                {
                    _info1.Update(_pt);
                }
            }
            if (OnMasteryUpdate != null)
            {
                OnMasteryUpdate();
            }
        }
    }

    public void C2S_RequestMastery()
    {
        var _pt = new pt_action_d002();
        _pt.action = (int)RequestType.GetMasteryInfo;
        NetMsgMng.SendMsg(_pt);
    }
    /// <summary>
    /// 升级专精
    /// </summary>
    /// <param name="_id">专精ID</param>
    public void C2S_RequestUpMastery(int _id)
    {
        var _pt = new pt_action_int_d003();
        _pt.action = (int)RequestType.UpMastery;
        _pt.data = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }



    #region 红点提示
    /// <summary>
    /// 刷新红点提示
    /// </summary>
    public void RefProp(ActorBaseTag _tag, int _i, bool _a)
    {
        // Only level changes trigger a refresh; other base attributes are ignored.
        if (_tag == ActorBaseTag.Level)
        {
            Refresh();
        }
    }
    /// <summary>
    // 刷新，专精主界面的红点提示
    /// </summary>
    public void Refresh()
    {
        // When the function is not open, nothing changes, so an existing red point stays as it
        // was.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Skill, 3))//有提升专精的功能时
        {
            foreach (MasteryInfo _info in masteryInfoDictionary.Values)
            {
                // An upgrade counts only when level and items are enough and the mastery is not
                // already at its maximum level.
                if (_info.LvEnoughUp && _info.ItemNumEnoughUp && !_info.LvEnoughMax)//判断等级、道具、是否等级已满
                {
                    canUp = true;
                }
                else
                {
                    canUp = false;
                }

                if (!masteryUpTipDic.ContainsKey(_info.MasteryID))//把是否可提升的专精存储
                {
                    masteryUpTipDic.Add(_info.MasteryID, canUp);
                }
                else
                {
                    masteryUpTipDic[_info.MasteryID] = canUp;
                }
            }

            // The dictionary keeps ids from earlier refreshes, so this covers every mastery
            // recorded since Init, not only the current list.
            if (masteryUpTipDic.ContainsValue(true))//有可提升的专精时
            {
                canUpMastery = true;
            }
            else
            {
                canUpMastery = false;
            }

            if (canUpMastery)//有红点提示时
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Mastery);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Mastery);
            }
        }
    }
    #endregion
}
