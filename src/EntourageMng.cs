/*
 * Keeps client-side entourage state: the S2C handlers registered in Init fill entourageDic (keyed
 * by config id) and soulLinkDic from server messages and then fire the Action events so UI can
 * refresh, while the C2S methods only send action packets and rely on those replies. CreateNew
 * either builds a fresh manager or, when MainPlayerMng already has one, unregisters its handlers,
 * clears its data and timers and registers again, so no handler is registered twice. usingID
 * caches the config id of the in-use entourage, letting CheckUsing fire
 * OnUsingEntourageChangeEvent only when that id changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 随从(伙伴)管理器：随从列表与详情、出战、羁绊、灵魂链接、魂技(精通)以及随从相关的请求
/// </summary>
public class EntourageMng
{
    /// <summary>
    /// 所有随从，以配置ID(int)为键，值为EntourageInfo
    /// </summary>
    protected FDictionary entourageDic = new FDictionary();
    public FDictionary EntourageDic
    {
        get { return entourageDic; }
    }

    /// <summary>
    /// 已解锁的灵魂链接位，以链接位ID(int)为键，值为SoulLinkData
    /// </summary>
    protected FDictionary soulLinkDic = new FDictionary();
    public FDictionary SoulLinkDic
    {
        get { return soulLinkDic; }
    }

    /// <summary>出战随从复活的截止时间(Time.time，整秒)</summary>
    public int EntourageCD = 0;
    /// <summary>切换出战的截止时间(Time.time，整秒)</summary>
    public int FightCD = 0;

    /// <summary>随从信息更新(配置ID)</summary>
    public Action<int> OnEntourageEvent;
    /// <summary>出战随从变化，或随从列表刷新</summary>
    public Action OnUsingEntourageChangeEvent;
    /// <summary>
    /// Fired once after a mastery message has updated the entourages it lists.
    /// </summary>
    public Action OnEntourageMasteryEvent;
    public Action OnEntourageDeadEvent;
    /// <summary>
    /// Fired after soulLinkDic has been rebuilt from a soul link message.
    /// </summary>
    public Action OnSoulLinkEvent;
    /// <summary>点击了某个随从的卡片</summary>
    public Action<EntourageRef> OnClickEntourageUI;

    /// <summary>
    /// Config id of the entourage last seen as in use, 0 when none; CheckUsing compares against it
    /// to detect changes.
    /// </summary>
    protected int usingID = 0;

    /// <summary>
    /// 当前出战的随从，没有出战为null
    /// </summary>
    public EntourageInfo CurUsingEntourageInfo
    {
        get
        {
            // Scans every value and returns the first one found with IsUsing set, so each read is
            // linear in the number of entourages.
            foreach (EntourageInfo info in entourageDic.Values)
            {
                if (info.IsUsing) return info;
            }
            return null;
        }
    }

    /// <summary>
    /// 已激活的随从数量
    /// </summary>
    public int CurActiveEntourageNum
    {
        get
        {
            int num = 0;
            foreach (EntourageInfo info in entourageDic.Values)
            {
                if (info.IsActive) num++;
            }
            return num;
        }
    }

    public EntourageInfo GetEntourageInfoById(int _id)
    {
        // Yields null for an unknown id, because the FDictionary getter returns null for a missing
        // key and the as cast also gives null for a value of another type.
        return entourageDic[_id] as EntourageInfo;
    }

    public static EntourageMng CreateNew(MainPlayerMng _main)
    {
        // First call: a new manager is built and registered; it is not stored on _main here.
        if (_main.entourageMng == null)
        {
            EntourageMng mng = new EntourageMng();
            mng.Init();
            return mng;
        }
        // Reuse path: UnRegist runs before Init so each handler ends up registered once and the
        // old data and timers are reset.
        _main.entourageMng.UnRegist();
        _main.entourageMng.Init();
        return _main.entourageMng;
    }

    protected void Init()
    {
        // Each message number routes to one S2C handler; UnRegist has to list the same pairs for
        // this to be undone.
        MsgHander.Regist(0xD010, S2C_EntourageList);//随从列表
        MsgHander.Regist(0xD011, S2C_EntourageInfo);//随从详情
        MsgHander.Regist(0xD01F, S2C_EntourageCreate);//出战随从在场景里创建(觉醒状态)
        MsgHander.Regist(0xD118, S2C_EntourageSucceed);//操作成功
        MsgHander.Regist(0xD14C, S2C_FetterInfo);//羁绊
        MsgHander.Regist(0xD14D, S2C_SoulLink);//灵魂链接
        MsgHander.Regist(0xD199, S2C_Mastery);//魂技
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD010, S2C_EntourageList);
        MsgHander.UnRegist(0xD011, S2C_EntourageInfo);
        MsgHander.UnRegist(0xD01F, S2C_EntourageCreate);
        MsgHander.UnRegist(0xD118, S2C_EntourageSucceed);
        MsgHander.UnRegist(0xD14C, S2C_FetterInfo);
        MsgHander.UnRegist(0xD14D, S2C_SoulLink);
        MsgHander.UnRegist(0xD199, S2C_Mastery);
        // Clearing here means a reused manager holds no entourages until the next list message
        // arrives.
        entourageDic.Clear();
        soulLinkDic.Clear();
        usingID = 0;
        EntourageCD = 0;
        FightCD = 0;
    }

    /// <summary>
    /// 出战随从变了就通知
    /// </summary>
    protected void CheckUsing()
    {
        EntourageInfo info = CurUsingEntourageInfo;
        // No entourage in use maps to 0, so losing the active one also counts as a change.
        int id = info == null ? 0 : info.ConfigID;
        if (id != usingID)
        {
            usingID = id;
            if (OnUsingEntourageChangeEvent != null) OnUsingEntourageChangeEvent();
        }
    }

    #region S2C
    protected void S2C_EntourageList(Pt _pt)
    {
        pt_entourage_list_d010 msg = _pt as pt_entourage_list_d010;
        if (msg == null) return;
        // Existing entries are updated in place, so objects already held by UI stay valid; entries
        // absent from the message are kept, not removed.
        for (int i = 0; i < msg.entourage_list.Count; i++)
        {
            EntourageMngData data = new EntourageMngData(msg.entourage_list[i]);
            // The list entry's prof value serves as the dictionary key here.
            EntourageInfo info = GetEntourageInfoById(data.prof);
            if (info == null)
                entourageDic[data.prof] = new EntourageInfo(data);
            else
                info.UpDateAll(data);
        }
        // Unlike CheckUsing, the change event fires on every list message, even when the same
        // entourage stays in use.
        usingID = CurUsingEntourageInfo == null ? 0 : CurUsingEntourageInfo.ConfigID;
        if (OnUsingEntourageChangeEvent != null) OnUsingEntourageChangeEvent();
    }

    protected void S2C_EntourageInfo(Pt _pt)
    {
        pt_entourage_info_d011 msg = _pt as pt_entourage_info_d011;
        if (msg == null) return;
        // eType is cast to int so the key matches the int keys used elsewhere; FDictionary
        // compares keys by Equals, so an enum key would not be found by an int lookup.
        int id = (int)msg.eType;
        EntourageInfo info = GetEntourageInfoById(id);
        if (info == null)
            entourageDic[id] = new EntourageInfo(new EntourageMngData(msg));
        else
            info.Update(msg);
        // CheckUsing runs first, so the in-use change event fires before the per-entourage event
        // for this id.
        CheckUsing();
        if (OnEntourageEvent != null) OnEntourageEvent(id);
    }

    protected void S2C_EntourageCreate(Pt _pt)
    {
        pt_entourage_create_d01f msg = _pt as pt_entourage_create_d01f;
        if (msg == null) return;
        // Applies to whichever entourage is in use now; if none is, the message has no effect.
        EntourageInfo info = CurUsingEntourageInfo;
        if (info != null) info.Update(msg);
    }

    /// <summary>
    /// 随从操作成功：success_action为操作(EntourageActionType)，success_data为随从配置ID
    /// </summary>
    protected void S2C_EntourageSucceed(Pt _pt)
    {
        pt_entourage_succeed_d118 msg = _pt as pt_entourage_succeed_d118;
        if (msg == null) return;
        for (int i = 0; i < msg.get_success_list.Count; i++)
        {
            // Each success entry fires the event with its success_data cast to int; stored
            // entourage data is not changed by this message.
            if (OnEntourageEvent != null) OnEntourageEvent((int)msg.get_success_list[i].success_data);
        }
    }

    protected void S2C_FetterInfo(Pt _pt)
    {
        pt_entourage_fetter_info_d14c msg = _pt as pt_entourage_fetter_info_d14c;
        if (msg == null) return;
        // Collects each touched entourage once so its OnStateUpdata fires once per message, even
        // when several fetters belong to it.
        List<EntourageInfo> changed = new List<EntourageInfo>();
        for (int i = 0; i < msg.entourage_fetter_info.Count; i++)
        {
            // 羁绊ID在羁绊表里对应拥有它的随从
            entourage_fetter_info fetter = msg.entourage_fetter_info[i];
            FiliationRef fetterRef = ConfigMng.Instance.GetFiliationRef((int)fetter.entourage_id);
            // Fetters with no config row, or whose owner is not in the dictionary, are skipped
            // without notice.
            EntourageInfo info = fetterRef == null ? null : GetEntourageInfoById(fetterRef.entourageId);
            if (info == null) continue;
            // Stored under the fetter id, so a repeated id overwrites the earlier fetter.
            info.FettersDic[(int)fetter.entourage_id] = fetter;
            if (!changed.Contains(info)) changed.Add(info);
        }
        for (int i = 0; i < changed.Count; i++)
        {
            if (changed[i].OnStateUpdata != null) changed[i].OnStateUpdata();
        }
    }

    protected void S2C_SoulLink(Pt _pt)
    {
        pt_entourage_soul_link_d14d msg = _pt as pt_entourage_soul_link_d14d;
        if (msg == null) return;
        // Clearing first makes each message replace the whole set; a link missing from it is
        // dropped.
        soulLinkDic.Clear();
        for (int i = 0; i < msg.entourage_soul_link.Count; i++)
        {
            entourage_soul_link link = msg.entourage_soul_link[i];
            // Keyed by soul_link_id; a duplicate id in one message keeps the last entry.
            soulLinkDic[(int)link.soul_link_id] = new SoulLinkData((int)link.soul_link_id, (int)link.entourage_id, (ActorPropertyTag)link.prop_type, (int)link.prop_val);
        }
        if (OnSoulLinkEvent != null) OnSoulLinkEvent();
    }

    protected void S2C_Mastery(Pt _pt)
    {
        pt_entourage_mastery_grow_d199 msg = _pt as pt_entourage_mastery_grow_d199;
        if (msg == null) return;
        for (int i = 0; i < msg.entourage_mastery_info.Count; i++)
        {
            // Unknown entourage types are skipped; the mastery event still fires once after the
            // loop.
            EntourageInfo info = GetEntourageInfoById((int)msg.entourage_mastery_info[i].entourage_type);
            if (info != null) info.UpDateMastery(msg.entourage_mastery_info[i]);
        }
        if (OnEntourageMasteryEvent != null) OnEntourageMasteryEvent();
    }
    #endregion

    #region C2S
    /// <summary>
    /// 不带参数的随从请求(列表、详细清单、取消出战)
    /// </summary>
    public void C2S_EntourageAllList(EntourageActionType _type)
    {
        // Sends only the action code in a d002 packet; results come back through the S2C handlers.
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)_type });
    }

    /// <summary>
    /// 对一个随从的请求(激活、详情、出战、升品)
    /// </summary>
    public void C2S_Entourage(int _configID, EntourageActionType _type)
    {
        // The config id is widened to ulong; a negative int turns into a huge value, e.g. -1
        // becomes 18446744073709551615.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)_type, data = (ulong)_configID });
    }

    /// <summary>
    /// 对一个随从的带参数请求(技能升级:技能ID，穿装备:装备ID)
    /// </summary>
    public void C2S_EntourageAction(int _configID, int _data, EntourageActionType _type)
    {
        SendTwoInt((int)_type, _configID, _data);
    }

    /// <summary>
    /// 用经验物品给随从加经验
    /// </summary>
    public void C2S_EntourageAddExp(int _itemID, int _configID)
    {
        // The config id goes into data_One and the item id into data_Two, the reverse of the
        // parameter order.
        SendTwoInt((int)EntourageActionType.ENTOURAGEADDEXP, _configID, _itemID);
    }

    /// <summary>
    /// 转换符石
    /// </summary>
    public void C2S_ChangeStone(int _configID)
    {
        C2S_Entourage(_configID, EntourageActionType.CHANGESTONE);
    }

    /// <summary>
    /// 升级羁绊
    /// </summary>
    public void C2S_FetterUp(int _fetterID)
    {
        // Unlike C2S_Entourage, the data sent here is a fetter id rather than an entourage config
        // id.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)EntourageActionType.FETTERUP, data = (ulong)_fetterID });
    }

    /// <summary>
    /// 请求灵魂链接信息
    /// </summary>
    public void C2S_SoulLink()
    {
        C2S_EntourageAllList(EntourageActionType.SOULLINK);
    }

    /// <summary>
    /// 把随从链接到空的链接位
    /// </summary>
    public void C2S_AddSoulLink(int _configID, int _position)
    {
        // Config id goes into data_One and the slot position into data_Two.
        SendTwoInt((int)EntourageActionType.ADDLINK, _configID, _position);
    }

    /// <summary>
    /// 取消随从的链接
    /// </summary>
    public void C2S_ReduceSoulLink(int _configID, int _position)
    {
        SendTwoInt((int)EntourageActionType.REDUCELINK, _configID, _position);
    }

    /// <summary>
    /// 消耗道具解锁链接位
    /// </summary>
    public void C2S_UseItemLockLink(int _linkID)
    {
        // The data is the link slot id, not an entourage id.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)EntourageActionType.USEITEMLOCKLINK, data = (ulong)_linkID });
    }

    /// <summary>
    /// 请求所有随从的魂技
    /// </summary>
    public void C2S_EntourageMastery()
    {
        C2S_EntourageAllList(EntourageActionType.ALLMASTERY);
    }

    /// <summary>
    /// 升级随从的魂技
    /// </summary>
    public void C2S_UpMastery(int _configID, int _masteryID)
    {
        SendTwoInt((int)EntourageActionType.UPMASTERY, _configID, _masteryID);
    }

    protected void SendTwoInt(int _action, int _one, int _two)
    {
        // Every two-value request shares this d012 packet; both values are cast to ulong.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = _action, data_One = (ulong)_one, data_Two = (ulong)_two });
    }
    #endregion
}
