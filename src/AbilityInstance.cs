/*
 * Holds one stage of an ability inside an AbilityInstanceGroup: the ability, level, rune,
 * performance ID, index in the group, caster, target and whether the server has confirmed it.
 * CanUseFor checks that the caster and target exist, that an Actor target is not dead, and that
 * the target is within CastDistance. CastDistance uses the main player's class attack distance and
 * falls back to DEFAULT_DISTANCE. The skill mode, and with it NeedTarget, comes from the father
 * group, or is treated as a normal skill when there is no group.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能的一个表现阶段（技能组 AbilityInstanceGroup 里的一段）：记着技能、等级、铭文、表现ID、
/// 施法者和目标，判断能不能对目标释放。
/// </summary>
public class AbilityInstance
{
    protected int abilityID;
    protected int level;
    protected int runeID;
    /// <summary>本阶段的表现（技能组里的技能ID）</summary>
    protected int performanceID;
    /// <summary>在技能组里的序号</summary>
    protected int index;
    protected AbilityInstanceGroup fatherGroup;
    protected SmartActor userActor;
    protected SmartActor targetActor;
    protected bool hasServerConfirm = false;
    protected List<string> processEffectList = new List<string>();
    protected List<string> allNeedEffectNames = new List<string>();
    /// <summary>默认释放距离（没有职业配置时）</summary>
    public const float DEFAULT_DISTANCE = 2f;

    /// <summary>
    /// This shorter overload passes rune 0 to the full constructor.
    /// </summary>
    public AbilityInstance(int _abilityID, int _level, int _performanceID, int _index, AbilityInstanceGroup _father, SmartActor _user, SmartActor _target)
        : this(_abilityID, _level, 0, _performanceID, _index, _father, _user, _target)
    {
    }

    public AbilityInstance(int _abilityID, int _level, int _rune, int _performanceID, int _index, AbilityInstanceGroup _father, SmartActor _user, SmartActor _target)
    {
        abilityID = _abilityID;
        level = _level;
        runeID = _rune;
        performanceID = _performanceID;
        index = _index;
        fatherGroup = _father;
        SetActor(_user, _target);
    }

    public void SetActor(SmartActor _user, SmartActor _target)
    {
        userActor = _user;
        targetActor = _target;
    }

    /// <summary>
    /// 重新释放：清掉上次的结果，换目标
    /// </summary>
    public void ResetResult(SmartActor _target)
    {
        // Clearing the confirmation makes HasServerConfirm false until the next Update call from
        // server data.
        hasServerConfirm = false;
        targetActor = _target;
    }

    public void ResetTarget(SmartActor _target)
    {
        targetActor = _target;
    }

    /// <summary>
    /// 服务器下发技能数据：更新等级，并记为服务器已确认
    /// </summary>
    public void Update(st.net.NetBase.normal_skill_list _info)
    {
        // The server's skill_id replaces abilityID as well as the level, so one instance can be
        // re-pointed at another ability by server data.
        abilityID = (int)_info.skill_id;
        level = (int)_info.skill_lev;
        hasServerConfirm = true;
    }

    /// <summary>
    /// 能否对目标释放：目标存在且活着，并在释放距离内
    /// </summary>
    public bool CanUseFor(InteractiveObject _target)
    {
        if (_target == null || userActor == null) return false;
        Actor actor = _target as Actor;
        if (actor != null && actor.isDead) return false;
        // Height is dropped by zeroing y, so only the horizontal gap counts. Squared lengths are
        // compared to avoid a square root. For example, a delta of (3, 5, 4) becomes (3, 0, 4)
        // with sqrMagnitude 25; against a distance of 5 (25), the target is in range.
        Vector3 delta = _target.transform.position - userActor.transform.position;
        delta.y = 0;
        float dis = CastDistance;
        return delta.sqrMagnitude <= dis * dis;
    }

    /// <summary>
    /// 释放距离：主角按职业攻击距离，其他角色用默认距离
    /// </summary>
    public float CastDistance
    {
        get
        {
            MainPlayer player = userActor as MainPlayer;
            if (player != null && player.actorInfo != null)
            {
                float dis = player.actorInfo.AttackDistance;
                // An attack distance of 0 or less, or equal to float.MaxValue, is rejected and
                // falls back to DEFAULT_DISTANCE, which is 2.
                if (dis > 0f && dis < float.MaxValue) return dis;
            }
            return DEFAULT_DISTANCE;
        }
    }

    public AbilityInstanceGroup FatherGroup { get { return fatherGroup; } }
    public SmartActor TargetActor { get { return targetActor; } }
    public bool HasServerConfirm { get { return hasServerConfirm; } }
    /// <summary>
    /// With no father group the mode is NORMALSKILL, so NeedTarget is true.
    /// </summary>
    public SkillMode thisSkillMode { get { return fatherGroup == null ? SkillMode.NORMALSKILL : fatherGroup.thisSkillMode; } }
    /// <summary>普通技能需要目标，其他（并发、被动……）不需要</summary>
    public bool NeedTarget { get { return thisSkillMode == SkillMode.NORMALSKILL; } }
    public List<string> ProcessEffectList { get { return processEffectList; } }
    public List<string> AllNeedEffectNames { get { return allNeedEffectNames; } }
}
