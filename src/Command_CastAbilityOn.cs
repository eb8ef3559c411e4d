/*
 * Casts an ability, optionally at a target, once the caster can act. Returning false waits in
 * these cases: a normal skill during protection, a rigid caster unless the skill is parallel, a
 * caster that is not a SmartActor, or an unready stage. Returning true ends the command, whether
 * it cast, found the caster dead, lacked a needed target, or only turned to face the target.
 */
using UnityEngine;

public class Command_CastAbilityOn : ActorCommand
{
    public AbilityInstance abilityInstance;
    public InteractiveObject target;
    public bool forceNeedWalkable = false;

    public override bool Exec(Actor _actor)
    {
        SmartActor caster = _actor as SmartActor;
        // With no ability there is nothing to cast, so the command ends.
        if (abilityInstance == null)
        {
            return true;
        }

        if (abilityInstance.thisSkillMode == SkillMode.NORMALSKILL && caster != null && caster.IsProtecting)
        {
            return false;
        }

        // 蓄力保护
        if (caster == null || (caster.isRigidity && (abilityInstance.thisSkillMode != SkillMode.PARALLELSKILL) ))
        {
            return false;
        }

        if (GameCenter.curGameStage == null || !GameCenter.sceneMng.EnterSucceed)
        {
            return false;
        }
        
        if (caster.isDead)
        {
            return true;
        }

        // Without a target, abilities that need one are dropped without casting, and the rest
        // cast.
        if (target == null)
        {
            if (abilityInstance.NeedTarget)
            {
                return true;
            }
            else
            {
                caster.UseAbility(abilityInstance);
                return true;
            }
        }

        Actor targetActor = target as Actor;
        // A dead target still gets the cast, without the range or condition checks.
        if (targetActor != null && targetActor.isDead)
        {
            caster.UseAbility(abilityInstance);
            return true;
        }

        if (abilityInstance.thisSkillMode == SkillMode.NORMALSKILL)
        {
            bool canUse = abilityInstance.CanUseFor(target);
            // 阵型情况下：若该技能是阵型上的第一个技能，发动条件跟不在阵型里的情况下相同；
            bool Condition1 = (abilityInstance.FatherGroup.CurPerformanceIndex == 0) && canUse;
            // 阵型情况下：不是第一个技能的情况下，不需要目标或者有目标且能发的情况下，可以发技能。
            bool Condition2 = (abilityInstance.FatherGroup.CurPerformanceIndex != 0) && ((!abilityInstance.NeedTarget) || canUse);
            // For example, index 0 with canUse false fails both conditions, so the caster only
            // faces the target and the command still ends.
            if (Condition1 || Condition2)
            {
                caster.UseAbility(abilityInstance);
                return true;
            }
            else
            {
                //面向目标施放，方便移动
                PlayerBase owner = caster as PlayerBase;
                if (owner != null)
                    owner.FaceTo(target.transform.position);
                return true;
            }
        }
        else
        {
            // Other skill modes cast without the CanUseFor check.
            caster.UseAbility(abilityInstance);
            return true;
        }
    }

    public override void OnCancel (Actor _actor)
	{
		base.OnCancel(_actor);
		MainPlayer hero = _actor as MainPlayer;
		// curTryUseAbility is cleared only if it still points at this command's ability, so a
		// newer attempt is left in place.
		if(hero!=null && hero.curTryUseAbility == abilityInstance)
		{
			hero.curTryUseAbility = null;
		}
	}
}
