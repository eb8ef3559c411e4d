/*
 * Keeps the main player's skill state in step with the server. Init registers three message
 * handlers. The full skill list fills skillDic and routes the anger skill entry to UpdateAnger; a
 * separate anger message goes through the same UpdateAnger; and the inscription message swaps in a
 * new SkillInscriptionInfo. Each handler raises its Action so windows can refresh. The C2S methods
 * only send requests, so local state changes only when replies arrive. CreateNew reuses an
 * existing instance by unregistering and clearing it before registering again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 主角技能管理器：技能列表、怒气技能、技能铭文以及技能升级请求
/// </summary>
public class SkillMng
{
    /// <summary>
    /// 怒气技能的技能ID
    /// </summary>
    public const int ANGER_SKILL_ID = 301;

    /// <summary>
    /// 主角的普通技能，以技能ID为键，按服务器下发的顺序排列
    /// </summary>
    public Dictionary<int, SkillInfo> skillDic = new Dictionary<int, SkillInfo>();

    protected SkillInfo angerSkillInfo;
    /// <summary>
    /// 怒气技能
    /// </summary>
    public SkillInfo AngerSkillInfo
    {
        get { return angerSkillInfo; }
    }

    /// <summary>
    /// Starts as an empty inscription set, so callers never get null before the server sends data.
    /// </summary>
    protected SkillInscriptionInfo curSkillInscriptionInfo = new SkillInscriptionInfo(new List<inscription_list>());
    /// <summary>
    /// 当前的技能铭文信息，没有收到数据时为空的铭文信息
    /// </summary>
    public SkillInscriptionInfo CurSkillInscriptionInfo
    {
        get { return curSkillInscriptionInfo; }
    }

    /// <summary>技能列表更新</summary>
    public Action OnUpdateSkillList;
    /// <summary>怒气技能更新(是否需要选中)</summary>
    public Action<bool> OnAngerSkillEvent;
    /// <summary>获得新技能</summary>
    public Action<SkillInfo> OnGetNewSkill;
    /// <summary>技能铭文更新</summary>
    public Action OpenSkillInscriptionEvent;

    public static SkillMng CreateNew(MainPlayerMng _main)
    {
        if (_main.skillMng == null)
        {
            SkillMng mng = new SkillMng();
            mng.Init();
            return mng;
        }
        // Unregistering first keeps a reused manager from handling each message twice.
        _main.skillMng.UnRegist();
        _main.skillMng.Init();
        return _main.skillMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD100, S2C_AllSkill);//所有技能
        MsgHander.Regist(0xD517, S2C_AngerSkill);//怒气技能等级
        MsgHander.Regist(0xD187, S2C_InscriptionInfo);//技能铭文
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD100, S2C_AllSkill);
        MsgHander.UnRegist(0xD517, S2C_AngerSkill);
        MsgHander.UnRegist(0xD187, S2C_InscriptionInfo);
        skillDic.Clear();
        angerSkillInfo = null;
        curSkillInscriptionInfo = new SkillInscriptionInfo(new List<inscription_list>());
    }

    #region S2C
    protected void S2C_AllSkill(Pt _pt)
    {
        pt_all_skill_d100 msg = _pt as pt_all_skill_d100;
        if (msg == null) return;
        // 第一次收到的是上线时的技能列表，之后列表里新出现的技能才算新获得
        bool first = skillDic.Count == 0;
        for (int i = 0; i < msg.skill_list.Count; i++)
        {
            normal_skill_list data = msg.skill_list[i];
            if (data.skill_id == ANGER_SKILL_ID)
            {
                UpdateAnger(data);
                continue;
            }
            SkillInfo info = new SkillInfo(ToServerData(data));
            // Checked before the assignment, because afterwards every id is present; skills
            // missing from a later list stay in skillDic, since entries are only added or
            // replaced.
            bool isNew = !skillDic.ContainsKey(info.SkillID);
            skillDic[info.SkillID] = info;
            // While skillDic holds no ordinary skills, every list counts as the first one and
            // raises no new-skill event.
            if (isNew && !first && OnGetNewSkill != null) OnGetNewSkill(info);
        }
        if (OnUpdateSkillList != null) OnUpdateSkillList();
    }

    protected void S2C_AngerSkill(Pt _pt)
    {
        pt_anger_skill_lev_d517 msg = _pt as pt_anger_skill_lev_d517;
        if (msg == null) return;
        // Wraps the id and level in a list entry so both messages share UpdateAnger; the rune
        // fields stay at their defaults.
        UpdateAnger(new normal_skill_list() { skill_id = msg.skill_id, skill_lev = msg.skill_lev });
    }

    protected void UpdateAnger(normal_skill_list _data)
    {
        // 等级变化时窗口需要重新选中怒气技能以刷新描述
        bool needClick = angerSkillInfo != null && angerSkillInfo.SkillLv != (int)_data.skill_lev;
        // needClick is false on the first arrival and when the level is unchanged; level 3
        // followed by level 4 gives true.
        angerSkillInfo = new SkillInfo(ToServerData(_data));
        if (OnAngerSkillEvent != null) OnAngerSkillEvent(needClick);
    }

    protected SkillServerData ToServerData(normal_skill_list _data)
    {
        SkillServerData data = new SkillServerData();
        data.id = (int)_data.skill_id;
        data.Lv = (int)_data.skill_lev;
        data.rune_use = (int)_data.rune_use;
        // The six rune slots are stored in fixed order, one to six.
        data.rune_list = new List<int>() { (int)_data.rune_one, (int)_data.rune_two, (int)_data.rune_three, (int)_data.rune_four, (int)_data.rune_five, (int)_data.rune_six };
        return data;
    }

    protected void S2C_InscriptionInfo(Pt _pt)
    {
        pt_inscription_info_d187 msg = _pt as pt_inscription_info_d187;
        if (msg == null) return;
        // The whole set is replaced, not merged, so inscriptions absent from this message read as
        // level 0 afterwards.
        curSkillInscriptionInfo = new SkillInscriptionInfo(msg.inscription_list);
        if (OpenSkillInscriptionEvent != null) OpenSkillInscriptionEvent();
    }
    #endregion

    #region C2S
    /// <summary>
    /// 请求主角技能列表(同时下发怒气技能和铭文)
    /// </summary>
    public void C2S_SkillReq()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 8010 });
    }

    /// <summary>
    /// 技能升一级
    /// </summary>
    public void C2S_SkillUp(int _skillID)
    {
        // The skill id is widened to ulong and sent in the data field.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 8011, data = (ulong)_skillID });
    }

    /// <summary>
    /// 技能一键升级
    /// </summary>
    public void C2S_OnceKeyUpLv(int _skillID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 8012, data = (ulong)_skillID });
    }

    /// <summary>
    /// 怒气技能升一级
    /// </summary>
    public void C2S_ReqUpAngerSkill()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 8013 });
    }

    /// <summary>
    /// 怒气技能一键升级
    /// </summary>
    public void C2S_OnceKeyUpAngerLv()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 8014 });
    }
    #endregion
}
