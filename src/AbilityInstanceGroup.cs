//代表1个技能的使用过程，是由N个单独的技能释放组成
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds one AbilityInstance per skill id in the group config's skillgroup list and tracks which
/// one is playing through CurPerformanceIndex. Config rows are cached and resolved in a chain:
/// RefData by abilityID, then RuneRef by runeID, then GroupConfigRef by the rune's performanceID
/// and level, then LvDataRef by the current step's skill id and level.
/// </summary>
public class AbilityInstanceGroup{

    protected int abilityID;
    /// <summary>
    /// A value of zero or below means "use the base rune": RuneRef replaces it with
    /// RefData.baseRune, or 0 when no main config exists.
    /// </summary>
    protected int runeID;   //技能组内部根据技能铭文ID，判定具体使用技能表现序列
    protected int level;
    protected SmartActor user;
    protected SmartActor target;
    protected SkillMainConfigRef refData;
    protected SkillLvDataRef lvDataRef;
    protected SkillGroupConfigRef groupConfigRef;
    /// <summary>
    /// Index into abilityInstanceList. It also picks which skillgroup id LvDataRef loads, so the MP
    /// cost and cooldown follow the step currently playing.
    /// </summary>
    protected int curPerformanceIndex;
    protected SkillRuneRef runeRef;
    /// <summary>
    /// Time.time of the last confirm. FixedRestCD and RealRestCD measure elapsed time from this
    /// value, so the default of 0 counts from game start.
    /// </summary>
    public float lastComfirmTime;   //使用技能技能确认时间的时间

    protected List<AbilityInstance> abilityInstanceList = new List<AbilityInstance> ();
    protected bool isAutoUse = true;

    //cd回调
    public Action HasConfirmSkill;

    //所有指令资源
    protected List<string> allNeedEffectNames = new List<string> ();
    
    /// <summary>
    /// 使用技能的入口，按照技能铭文决定播放技能表现列表
    /// </summary>
    /// <param name="_abilityID">技能ID</param>
    /// <param name="_level">技能等级</param>
    /// <param name="_user">使用技能对象</param>
    public AbilityInstanceGroup(int _abilityID, int _level, SmartActor _user, SmartActor _target){
        abilityID = _abilityID;
        level = _level;
        // RefData is keyed on abilityID, so abilityID must be assigned first. The -1 fallback is
        // still non-positive, so RuneRef will try the base rune again later.
        runeID = RefData == null ? -1 : RefData.baseRune;
        CurPerformanceIndex = 0;   //重置技能播放节点
        this.UserActor = _user;
        this.target = _target;
        // GroupConfigRef depends on runeID and level through RuneRef, so both must be set before
        // this loop. Each instance receives its position _cnt in the group.
        for(int _cnt = 0; _cnt < GroupConfigRef.skillgroup.Count; _cnt++){
            abilityInstanceList.Add(new AbilityInstance(_abilityID, _level, GroupConfigRef.skillgroup[_cnt], _cnt, this, _user, _target));
		}                                       
	}

    /// <summary>
    /// debug用，修改runeid
    /// </summary>
    public AbilityInstanceGroup(int _abilityID, int _level, int _rune, SmartActor _user, SmartActor _target)
    {
        abilityID = _abilityID;
        level = _level;
        // The given rune is stored as-is and passed to every instance. A value of zero or below is
        // still resolved to the base rune by RuneRef.
        runeID = _rune;
        CurPerformanceIndex = 0;   //重置技能播放节点
        this.UserActor = _user;
        this.target = _target;
        for (int _cnt = 0; _cnt < GroupConfigRef.skillgroup.Count; _cnt++)
        {
            abilityInstanceList.Add(new AbilityInstance(_abilityID, _level, _rune, GroupConfigRef.skillgroup[_cnt], _cnt, this, _user, _target));
        }
    }

    /// <summary>
    /// 用服务端技能数据更新客户端数据
    /// </summary>
    /// <param name="_info"></param>
    public void Update(st.net.NetBase.normal_skill_list _info)
    {
        abilityID = (int)_info.skill_id;
        level = (int)_info.skill_lev;
        // The sequence restarts on every server refresh, even when nothing changed.
        CurPerformanceIndex = 0;  //重置技能播放节点
        if (runeID != (int)_info.rune_use)
        {
            runeID = (int)_info.rune_use;  //防止服务器不更新数据，在切换虚影阶段用客户端数据重新获取跳转服务端
            // A rune change stamps the cooldown as just used, so the rest CD starts again from the
            // full value.
            FullCD();
        }
        // A different count means the rune or level now points to another performance group. In
        // that case the instances are rebuilt for the main player with no target; otherwise each
        // existing instance refreshes from the same server record.
        if(abilityInstanceList.Count != GroupConfigRef.skillgroup.Count)
        {
            abilityInstanceList.Clear();
            for (int _cnt = 0; _cnt < GroupConfigRef.skillgroup.Count; _cnt++)
            {
                abilityInstanceList.Add(new AbilityInstance(abilityID, level, runeID, GroupConfigRef.skillgroup[_cnt], _cnt, this, GameCenter.curMainPlayer, null));
            }
        }
        else
        {
            for (int _cnt = 0; _cnt < abilityInstanceList.Count; _cnt++)
            {
                abilityInstanceList[_cnt].Update(_info);
            }
        }
    }

    /// <summary>
    /// Rebinds user and target on the group and on every instance, and restarts the sequence at the
    /// first step.
    /// </summary>
    public void SetActor(SmartActor _user,SmartActor _target){
        this.UserActor = _user;
        this.target = _target;
        CurPerformanceIndex = 0;  //重置技能播放节点
        for(int _cnt = 0; _cnt < abilityInstanceList.Count; _cnt++){
		  abilityInstanceList[_cnt].SetActor(_user, _target);
		}
	}

    /// <summary>
    /// ResetResult and ResetTarget both store the target and restart at step 0; they differ only in
    /// which instance method they forward to.
    /// </summary>
    public void ResetResult(SmartActor _target){
        target = _target;
        CurPerformanceIndex = 0;  //重置技能播放节点
        for (int _cnt = 0; _cnt < abilityInstanceList.Count; _cnt++)
        {
            abilityInstanceList[_cnt].ResetResult(_target);
        }
    }

    public void ResetTarget(SmartActor _target)
    {
        target = _target;
        CurPerformanceIndex = 0;  //重置技能播放节点
        for (int _cnt = 0; _cnt < abilityInstanceList.Count; _cnt++)
        {
            abilityInstanceList[_cnt].ResetTarget(_target);
        }
    }

    public void FullCD(){
        // Stamping the current time makes the elapsed time 0, so the rest CD equals the full
        // adjusted cooldown.
        lastComfirmTime = Time.time;
    }

    #region Get
    protected SkillMainConfigRef RefData{
        get{
            // Reloads only when the cached row belongs to another ability id.
            if(refData == null || refData.skillId != abilityID){
                refData = ConfigMng.Instance.GetSkillMainConfigRef(abilityID);
            }
            return refData;
        }
    }

    public SkillLvDataRef LvDataRef{
        get{
            // For example, with skillgroup [101, 102], index 1 and level 3, this loads the level
            // data of skill 102 at level 3 and keeps it until the index or level changes.
            if(lvDataRef == null||lvDataRef.skillId != GroupConfigRef.skillgroup[CurPerformanceIndex] || lvDataRef.skillLv != level){
                lvDataRef = ConfigMng.Instance.GetSkillLvDataRef(GroupConfigRef.skillgroup[CurPerformanceIndex], level);
            }
            return lvDataRef;
        }
    }

    public SkillGroupConfigRef GroupConfigRef{
        get{
            // Reloads when the rune now points to another performance id or the level changed.
            if(groupConfigRef == null || groupConfigRef.id != RuneRef.performanceID || groupConfigRef.lever != level){
				groupConfigRef = ConfigMng.Instance.GetSkillGroupConfigRef(RuneRef.performanceID,level);
            }
            return groupConfigRef;
        }
    }

    public int CurPerformanceIndex{
        get{
            return curPerformanceIndex;
        }
        protected set{
            curPerformanceIndex = value;
        }
    }

    public AbilityInstance CurAbilityInstance{
        get{
            // Returns null when the index is past the end, including when the list is empty.
            return abilityInstanceList.Count > CurPerformanceIndex ? abilityInstanceList[CurPerformanceIndex] : null;
        }
    }

    /// <summary>
    /// 哪个技能实例完成，调用此函数，移动到下一个技能实例
    /// </summary>
    /// <returns></returns>
    public bool MoveNext(){
        // With 3 instances the index moves 0→1→2 and returns true each time; at 2 it returns false
        // and the index stays at 2.
        if (abilityInstanceList.Count > CurPerformanceIndex + 1)
        {
            CurPerformanceIndex++;
            return true;
        }
        return false;
    }

    public bool IsLastInstance{
        get{
            if (abilityInstanceList == null) return true;
            // True when the current index is the last one or beyond, and also for an empty list.
            return abilityInstanceList.Count > CurPerformanceIndex + 1 ? false : true;
        }
    }

    public SkillRuneRef RuneRef{
        get{
            // Resolves the base rune lazily, which also fixes the -1 or debug values set by the
            // constructors.
            if(runeID <= 0){
                runeID = RefData == null ? 0 : RefData.baseRune;
            }
            if(runeRef == null || runeRef.runeId != runeID){
                runeRef = ConfigMng.Instance.GetSkillRuneRef(runeID);
            }
            return runeRef;
        }
    }

    public bool IsAutoUse{
        get{
            return isAutoUse;
        }
        set{
            isAutoUse = value;
        }
    }

    public int Level{
        get{
            return level;
        }
    }

    public float FixedRestCD{
        get{
            if (LvDataRef == null) return 0;
            // For example, an inscription-adjusted cd of 10 confirmed 4 s ago gives 6; at 12 s
            // elapsed it gives 0 because of the clamp.
            float ItemUsedTime = Time.time - lastComfirmTime;
            float cdTime = GameCenter.skillMng.CurSkillInscriptionInfo.GetCurSkillCDEffectAlongSkillID(LvDataRef.cd, LvDataRef.skillId);
            return Mathf.Max(0, cdTime - ItemUsedTime);
        }
    }

    public float RealRestCD
    {
        get
        {
            if (LvDataRef == null) return 0;
            float ItemUsedTime = Time.time - lastComfirmTime;
            float cdTime = GameCenter.skillMng.CurSkillInscriptionInfo.GetCurSkillCDEffectAlongSkillID(LvDataRef.cd, LvDataRef.skillId);
            // Unclamped, so the same 12 s case gives -2; a negative result shows how long ago the
            // cooldown ended.
            return cdTime - ItemUsedTime;
        }
    }

    public bool HasServerConfirm{
        get{
			// Only the first instance's confirm state counts; the result is false when there are
			// no instances.
			return abilityInstanceList.Count > 0 ? abilityInstanceList[0].HasServerConfirm : false;
		}
	}

    public bool HadMp{
        get{
			// Compares the current step's MP cost with the user's current MP; the result is false
			// when no level data is found.
			return LvDataRef == null ? false : LvDataRef.mp <= UserActor.curMp;
		}
	}

    public int AbilityID{
        get{
            return abilityID;
        }
    }

    public string AbilityName{
        get{
            return RefData != null ? RefData.skillName : string.Empty;
        }
    }

    public int RuneID{
        get{
            return runeID;
        }
    }

    public SkillMode thisSkillMode
    {
        get
        {
            return RefData == null ? SkillMode.NORMALSKILL : RefData.skillMode;
        }
    }

    public SmartActor UserActor{
        get{
			return user;
        }
        protected set{
            user = value;
        }
    }

    public SmartActor TargetActor
    {
        get
        {
            return target;
        }
    }

    public List<string> AllNeedEffectNames{
		get{
            // Filled on first access while empty, deduplicated across all instances, then reused;
            // an empty result is recomputed on each access.
            if(allNeedEffectNames.Count == 0){
                for (int _cnt = 0; _cnt < abilityInstanceList.Count; _cnt++)
                {
                    for (int _cnt1 = 0; _cnt1 < abilityInstanceList[_cnt].AllNeedEffectNames.Count;_cnt1++ )
                    {
                        string _effectName = abilityInstanceList[_cnt].AllNeedEffectNames[_cnt1];
                        if( !allNeedEffectNames.Contains(_effectName))
                        {
                            allNeedEffectNames.Add(_effectName);
                        }
                    }
                }
            }
            return allNeedEffectNames;
		}
	}

    public int NeedMP{
        get{
            // Cost of the current step, or 0 when no level data is found.
            return LvDataRef == null ? 0 : LvDataRef.mp;
        }
    }
    #endregion
}
