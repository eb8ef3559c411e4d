/*
 * Handles the server's skill-effect message (0xC006). When the main player is the target, it
 * raises OnMainPlayerBeHit with the caster looked up in the current stage. When the main player is
 * the caster, it adds the damage, counts a kill when a mob's HP reaches 0, and raises
 * OnGetTrialDamageUpdate. CreateNew reuses the instance held by GameCenter, first unregistering it
 * and zeroing the counters, so the handler is never registered twice.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 技能结算：服务器发来的每次技能命中。主角被打时通知(读条、挖宝等界面据此关闭)；
/// 主角造成的伤害和击杀累计给试炼副本界面
/// </summary>
public class AbilityMng
{
    /// <summary>
    /// 主角累计伤害(试炼界面清零)
    /// </summary>
    public int Damage = 0;
    /// <summary>
    /// 主角累计击杀怪物数(试炼界面清零)
    /// </summary>
    public int KillNum = 0;

    /// <summary>
    /// 伤害/击杀数变化
    /// </summary>
    public Action OnGetTrialDamageUpdate;
    /// <summary>
    /// 主角被命中，参数为施法者(可能为空)
    /// </summary>
    public Action<SmartActor> OnMainPlayerBeHit;

    public static AbilityMng CreateNew()
    {
        if (GameCenter.abilityMng == null)
        {
            AbilityMng abilityMng = new AbilityMng();
            abilityMng.Init();
            return abilityMng;
        }
        else
        {
            GameCenter.abilityMng.UnRegist();
            GameCenter.abilityMng.Init();
            return GameCenter.abilityMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xC006, S2C_SkillEffect);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xC006, S2C_SkillEffect);
        Damage = 0;
        KillNum = 0;
    }

    protected void S2C_SkillEffect(Pt _pt)
    {
        pt_scene_skill_effect_c006 msg = _pt as pt_scene_skill_effect_c006;
        MainPlayer mainPlayer = GameCenter.curMainPlayer;
        if (msg == null || mainPlayer == null) return;
        // The hit-on-main-player branch is tested first, so a message where the main player is
        // both caster and target counts as being hit, not as damage dealt.
        if ((ObjectType)msg.target_sort == ObjectType.Player && msg.target_id == mainPlayer.id)
        {
            if (OnMainPlayerBeHit != null)
            {
                // The caster is null when there is no current stage, or when the object is not
                // found or is not a SmartActor.
                SmartActor user = GameCenter.curGameStage == null ? null : GameCenter.curGameStage.GetObject((ObjectType)msg.obj_sort, msg.oid) as SmartActor;
                OnMainPlayerBeHit(user);
            }
        }
        else if ((ObjectType)msg.obj_sort == ObjectType.Player && msg.oid == mainPlayer.id)
        {
            Damage += (int)msg.damage;
            // A kill counts only when the target's HP is exactly 0 and the target sort is MOB;
            // player kills are not counted.
            if (msg.target_hp == 0 && (ObjectType)msg.target_sort == ObjectType.MOB) KillNum++;
            if (OnGetTrialDamageUpdate != null) OnGetTrialDamageUpdate();
        }
    }
}
